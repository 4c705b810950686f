/*
 * Defines an empty component, so attaching it adds no behaviour.
 */
using UnityEngine;

public class ChooseHardmode : MonoBehaviour {
	
}

/*
 * Tells any collider entering the trigger to run OnLightningSpecialDestroy, and ignores objects
 * that have no receiver for it.
 */
using UnityEngine;

public class CrystalDestroyRobots : MonoBehaviour {
	void OnTriggerEnter(Collider col) {
		col.gameObject.SendMessage("OnLightningSpecialDestroy", SendMessageOptions.DontRequireReceiver);
	}
}

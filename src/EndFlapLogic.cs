/*
 * Restarts this object's default animation clip when OnEndFlapsAnim is received.
 */
using UnityEngine;

public class EndFlapLogic : MonoBehaviour {
	
	void OnEndFlapsAnim() {
		animation.Stop();
		animation.Play();
	}
}

/*
 * Restarts the "FlapTeleport" clip from its start each time OnBeginFlapsAnim is received.
 */
using UnityEngine;

public class BeginFlapLogic : MonoBehaviour {
	
	void OnBeginFlapsAnim() {
		animation.Stop();
		animation.Play("FlapTeleport");
	}
}

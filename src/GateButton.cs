/*
 * Acts as a floor switch: while a collider is inside, the linked gate and this object's own
 * children get OnSetActive, and on exit both get OnSetDeactive. If the root object stored on entry
 * is destroyed while the button is pressed, FixedUpdate releases the button.
 */
using UnityEngine;

public class GateButton : MonoBehaviour {
	public Transform linkedGate;
	public Transform robotInstance;
	
	void OnTriggerExit(Collider col) {
		robotInstance = null;
		linkedGate.BroadcastMessage("OnSetDeactive");
		BroadcastMessage("OnSetDeactive");
		
		activated = false;
	}
	
	void OnTriggerEnter(Collider col) {
		robotInstance = col.transform.root;
		linkedGate.BroadcastMessage("OnSetActive");
		BroadcastMessage("OnSetActive");
		
		activated = true;
	}
	
	private bool activated = false;
	
	void FixedUpdate() {
		if (activated && robotInstance == null) {
			// Passing null works because OnTriggerExit never reads its argument.
			OnTriggerExit(null);
		}
	}
}

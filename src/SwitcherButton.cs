/*
 * Mirrors a GUI switch for a root turned about 180 degrees and forwards left clicks on its texture
 * upward.
 */
using UnityEngine;

public class SwitcherButton : MonoBehaviour {
	// Use this for initialization
	void Start () {
		Vector3 rootRotation = transform.root.localEulerAngles;
		
		// A yaw within 10 degrees of 180, such as 175 or 189, negates x.
		if (Mathf.Abs(rootRotation.y - 180) < 10) {
			transform.position = new Vector3(-1 * transform.position.x, transform.position.y, transform.position.z);
		}
	}
	
	void Update() {
		if (Input.GetMouseButtonDown(0) && guiTexture.HitTest(Input.mousePosition)) {	
			this.SendMessageUpwards("OnMouseClickSwitcher"); 
		}
	}
}

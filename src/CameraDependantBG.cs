/*
 * Turns this object to yaw 180 for "Camera1" and 0 for "Camera2", keeping pitch and roll; other
 * cameras change nothing.
 */
using UnityEngine;

public class CameraDependantBG : MonoBehaviour {
	void OnCameraChanged(Transform activeCamera) {
		Vector3 v = transform.rotation.eulerAngles;
		
		if (activeCamera.name == "Camera1") {
			transform.rotation = Quaternion.Euler(v.x, 180, v.z);
		}
		
		if (activeCamera.name == "Camera2") {
			transform.rotation = Quaternion.Euler(v.x, 0, v.z);
		}
	}
}

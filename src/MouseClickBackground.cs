/*
 * Clicking this object's collider destroys every object tagged "GUI".
 */
using UnityEngine;

public class MouseClickBackground : MonoBehaviour {
	
	void OnMouseDown() {
		foreach (GameObject objToDestroy in GameObject.FindGameObjectsWithTag("GUI")) {
			Destroy(objToDestroy);
		}
	}
}

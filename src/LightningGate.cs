/*
 * Draws a line between two offsets from the root's position and turns the gate on and off through
 * messages sent by its button. While active it is a visible trigger that sends OnDead to whatever
 * enters; while inactive it is hidden and a solid collider.
 */
using UnityEngine;

public class LightningGate : MonoBehaviour {
	public LineRenderer line;
	public Vector3 gate1Offset;
	public Vector3 gate2Offset;
	public float activeTime;
	
	public Transform playerAI;
	
	// Use this for initialization
	void Start () {
		OnSetDeactive();
	}
	
	// Update is called once per frame
	void Update () {
		line.SetPosition(0, transform.root.position + gate1Offset);
		line.SetPosition(1, transform.root.position + gate2Offset);
	}
	
	void OnSetActive() {
		renderer.enabled = true;
		// Only while it is a trigger does OnTriggerEnter fire. When inactive, the solid collider
		// blocks movement instead of killing.
		collider.isTrigger = true;
	}
	
	void OnSetDeactive() {
		renderer.enabled = false;
		collider.isTrigger = false;
	}
	
	void OnTriggerEnter(Collider col) {
		col.gameObject.SendMessage("OnDead", SendMessageOptions.DontRequireReceiver);
	}
}

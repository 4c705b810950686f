/*
 * Holds the meteor still for timing seconds, then moves it at fallSpeed along a direction toward
 * target that is fixed at Start. Hitting GroundCollider stops it, broadcasts OnMeteorCollide to
 * its children, spawns the explode prefab and destroys the meteor 5 seconds later.
 */
using UnityEngine;

public class MeteorLogic : MonoBehaviour {
	public Transform target;
	
	public Transform explode;
	
	private Vector3 moveDir;
	
	bool isGrounded = false;
	
	float fallSpeed = 70f;
	
	public float timing = 0f;
	
	// Use this for initialization
	void Start () {
		// Starting as grounded keeps FixedUpdate from moving the meteor until InvokeGrounded runs.
		isGrounded = true;
		
		moveDir = (target.position - transform.position).normalized;
		
		Invoke("InvokeGrounded", timing);
	}
	
	void InvokeGrounded() {
		isGrounded = false;
	}
	
	void OnTriggerEnter(Collider col) {
		// Every collider the meteor touches gets this message, not only the ground.
		col.gameObject.SendMessage("OnLightningSpecialDestroy", SendMessageOptions.DontRequireReceiver);
		
		if (col.name == "GroundCollider") {
			// A delay of zero still runs the call through Invoke rather than inline.
			Invoke("InvokeResponse", 0f);
			
			Invoke("InvokeDestroy", 5.0f);
		}
	}
	
	void FixedUpdate() {
		if (!isGrounded) {
			// Translate uses local space, so moveDir is applied relative to the meteor's own
			// rotation.
			transform.Translate(moveDir * fallSpeed * Time.deltaTime);
		}
	}
	
	void InvokeDestroy() {
		Destroy(gameObject);
	}
	
	void InvokeResponse() {
		isGrounded = true;
		
		gameObject.BroadcastMessage("OnMeteorCollide");
		
		Instantiate(explode, transform.position, transform.rotation);
	}
}

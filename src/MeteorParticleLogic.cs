/*
 * Moves this child particle along the ground plane, away from the meteor once it collides. Until
 * OnMeteorCollide the force is zero, so the particle does not move.
 */
using UnityEngine;

public class MeteorParticleLogic : MonoBehaviour {
	Vector3 tempForce = Vector3.zero;
	
	float speed = 70f;
	
	void InvokeHide() {
		renderer.enabled = false;
	}
	
	void OnMeteorCollide() {
		// Gives the direction from this particle to the parent. FixedUpdate flattens and
		// normalizes it, then moves the particle at speed units per second.
		tempForce = transform.parent.position - transform.position;
	}
	
	void FixedUpdate() {
		tempForce.y = 0;
		tempForce = tempForce.normalized;
		
		rigidbody.MovePosition(rigidbody.position + (speed * tempForce * Time.deltaTime));
	}
}

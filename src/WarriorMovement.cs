/*
 * Moves the robot each frame toward nextPosition at walkSpeed and turns it along the flat part of
 * that direction; OnWalkToRPC tells all peers the start, destination, speed and "Walk" animation.
 */
using UnityEngine;

public class WarriorMovement: MonoBehaviour {
	
	public int teamNumber = -1;
	
	public Vector3 nextPosition;
	public bool stopped = false;
	public float walkSpeed = 2.5f;

	void OnSetTeam(int teamNumber) {
		this.teamNumber = teamNumber;
	}
	
	void Awake() {
		nextPosition = Vector3.zero;
	}
	
	void Update() {
		if (stopped) return;
		// Vector3.zero means no destination, so a robot is never sent to the world origin.
		if (nextPosition != Vector3.zero) {
			Move();
		}
	}
	
	void Move() {
		float deltaTime = Time.deltaTime;
		Vector3 dir = (nextPosition - transform.position).normalized;	
		
		transform.position += dir * deltaTime * walkSpeed;	
		// Movement uses the full 3D direction, but facing uses only its flat part; a straight
		// vertical direction leaves facing unchanged.
		dir.y = 0.0f;
		dir = dir.normalized;
		transform.forward = 
			(dir!=Vector3.zero) ? dir : transform.forward;
	}
	
	void OnWalkToRPC(Vector3 next) 
	{
		networkView.RPC("RPCWalk", RPCMode.All, transform.position, next);
		networkView.RPC("RPCSetWalkSpeed", RPCMode.All, walkSpeed);
		networkView.RPC("RPCSetAnimation", RPCMode.All, "Walk");
	}
	
	void OnWalk(Vector3 nextPosition) {
		this.nextPosition = nextPosition;
	}
	
	void OnSetWalkSpeed(float walkSpeed) {
		this.walkSpeed = walkSpeed;
	}
	
	void OnStopWalking() {
		stopped = true;
	}
	
	void OnResumeWalking() {
		stopped = false;
	}
}

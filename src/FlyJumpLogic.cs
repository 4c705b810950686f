/*
 * Queues fly robots that enter this trigger and lets the server load each one with a unit of its
 * own team. An entering fly robot is told over RPC to walk to the team portal end, fly up and
 * queue the transport waypoints, and the team is marked as having a robot waiting. When a
 * same-team unit or a dead unit leaves the trigger, the robot at the head of the queue is told to
 * carry it and is then removed. FixedUpdate drops the head if it was destroyed or its tag changed,
 * and OnGameStarted must run before any trigger so that lastWaypoint is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class FlyJumpLogic : MonoBehaviour {
	/// <summary>
	/// Index 0 is always the robot that carries the next unit, and removals only ever take that
	/// head.
	/// </summary>
	public List<GameObject> flyBotsInAir = new List<GameObject>();
	
	Transform lastWaypoint = null;
	/// <summary>
	/// Holds the tag of the most recent fly robot to enter, so a head robot whose tag differs from
	/// it is treated as gone.
	/// </summary>
	string flyRobotTag = null;
	
	public List<Transform> wayToFlyWPs = new List<Transform>();
	
	int robotLayer = 11;
	
	public int teamNumber = -1;
	
	#region LOGIC
	void Awake() {
		// Includes inactive children and the whole parent hierarchy, so every mesh under the
		// parent is hidden, not only this object's.
		Component[] meshList = transform.parent.GetComponentsInChildren(typeof(MeshRenderer), true);
		foreach (MeshRenderer mesh in meshList) {
			mesh.enabled = false;
		}
	}
	
	void OnGameStarted() {
		lastWaypoint = GameObject.Find("/Base_" + teamNumber.ToString() + "/Portals/PortalEnd").transform;
	}
	
	void FixedUpdate() {
		if (!Network.isServer) return;
		
		if (flyBotsInAir.Count > 0) {
			// The null test comes first because a destroyed robot compares equal to null. Only one
			// entry is dropped per physics step.
			if (flyBotsInAir[0] == null || flyBotsInAir[0].tag != flyRobotTag) {
				GameLogic.GetInstance().SetFlyingRobotWaiting(teamNumber, false);
				flyBotsInAir.Remove(flyBotsInAir[0]);
			}
		}
	}
	
	
	void OnTriggerEnter(Collider col) {
		if (!Network.isServer) return;
		
		if (col.gameObject.layer != robotLayer) return;
		
		// Matches the spawned prefab by its instance name, so a renamed robot is not picked up
		// here.
		if (col.name == "FlyRobot(Clone)") {
			col.gameObject.networkView.RPC("RPCWalk", RPCMode.All, new Vector3(col.transform.position.x, col.transform.position.y, col.transform.position.z),
					lastWaypoint.position);
			col.gameObject.networkView.RPC("RPCStopWalking", RPCMode.All, -1f);
			col.gameObject.networkView.RPC("RPCStopStandOff", RPCMode.All, -1f);
			col.gameObject.networkView.RPC("RPCSetAnimation", RPCMode.All, "FlyUp");
			col.gameObject.networkView.RPC("RPCSetNullLookTarget", RPCMode.All);
			
			col.gameObject.networkView.RPC("RPCSetReadyToFly", RPCMode.All);
			
			// Waypoints are sent in list order, and the robot adds them in that order.
			foreach (Transform wp in wayToFlyWPs)
				col.gameObject.networkView.RPC("RPCAddTransportWaypoint", RPCMode.All, wp.transform.position);
			
			flyBotsInAir.Add(col.gameObject);
			GameLogic.GetInstance().SetFlyingRobotWaiting(teamNumber, true);
			flyRobotTag = col.gameObject.tag;
		}
	}
	
	void OnTriggerExit(Collider col) {
		if (!Network.isServer) return;
		
		if (col.gameObject.layer != robotLayer) return;
		
		// With no robot waiting there is nothing to board, so units pass through unchanged.
		if (flyBotsInAir.Count == 0) return;
		
		if (col.name == "FlyRobot(Clone)") return;
		
		WarriorSpecialBase special = (WarriorSpecialBase)col.gameObject.GetComponent(typeof(WarriorSpecialBase));
		// A dead unit skips both the team check and the walk RPCs but still reaches the transport
		// step.
		if (!special.dead) {
			if (special.teamNumber != teamNumber) return;
			
			col.gameObject.networkView.RPC("RPCWalk", RPCMode.All, new Vector3(col.transform.position.x, col.transform.position.y, col.transform.position.z),
					lastWaypoint.position);
			col.gameObject.networkView.RPC("RPCStopWalking", RPCMode.All, -1f);
			col.gameObject.networkView.RPC("RPCStopStandOff", RPCMode.All, -1f);
			
			col.gameObject.networkView.RPC("RPCSetAnimation", RPCMode.All, "FlyIdle");
			col.gameObject.networkView.RPC("RPCSetNullLookTarget", RPCMode.All);
			
			col.gameObject.networkView.RPC("RPCSetReadyToFly", RPCMode.All);
			
			
		}
		
		GameLogic.GetInstance().SetFlyingRobotEquipped(teamNumber, false);
		
		// The head robot is addressed before it is removed, and it receives the unit's network
		// view ID to carry.
		flyBotsInAir[0].networkView.RPC("RPCTransportRobot", RPCMode.All, col.networkView.viewID);
		flyBotsInAir[0].networkView.RPC("RPCStopStandOff", RPCMode.All, -1f);
		
		flyBotsInAir.Remove(flyBotsInAir[0]);
		
		
		GameLogic.GetInstance().SetFlyingRobotWaiting(teamNumber, false);
	}
	#endregion
}

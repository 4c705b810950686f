/*
 * Collects resources instead of fighting: Start deactivates normal attacking on all peers, and on
 * the server FixedUpdate finds the nearest resource in range and in front, stops walking and
 * stand-off and plays "Attack", then resumes walking when it leaves. The upgrade handlers read the
 * team base's UpgradeLogic and broadcast values, keeping the walk speed. Every two seconds a
 * watchdog resends walking when "Walk" plays but the robot has not moved.
 */
using UnityEngine;

public class WarriorSpecialRecycler : WarriorSpecialBase {
	
	public Transform lastTarget = null;
	public Transform target = null;
	public  bool bWasTarget = false;
	public bool stopRecycling = false;
	
	float timeLastUpdateBug = 0.0f;
	
	float attackDistance = 15.0f;
	/// <summary>
	/// Only colliders on layer 12 are searched.
	/// </summary>
	int layerMask = (1 << 12); // only Resource
	float maxRotAngle = 90.0f;
	public bool overrideValues = true;
	float oSpeed = 2.0f;
	float oSpeedUpgrade = 4.0f;
	float oAttackRate = 1.0f;
	float oDistance = 15.0f;
	float oDistanceUpgrade = 22.0f;
	float oHealth = 100.0f;
	float oHealthUpgrade = 120.0f;
	
	float timeIntervallBug = 2.0f;
	Vector3 lastPosition = Vector3.zero;
	float lastWalkSpeed = 2.0f;
	
	protected override void OnSetRobotType(int iRobotID) {
		UpgradeLogic uLogic = 
			(UpgradeLogic) transform.Find("/Base_" + teamNumber).gameObject.GetComponent(typeof(UpgradeLogic));
		this.iRobotID = iRobotID;
		
		foreach (UpgradeItem uItem in uLogic.GetInvolvedUpgrades(iRobotID)) {
			float value = uItem.defaultImpact;
			BroadcastValue(uItem.upgradeID, value);
		}	
		// Sent after the upgrade defaults, so oAttackRate is the last attack rate this method
		// sends.
		BroadcastMessage("OnSetAttackRate", oAttackRate);
	}
	
	protected override void OnSetUpgradeType(int upgradeID) {
		UpgradeLogic uLogic = 
			(UpgradeLogic) transform.Find("/Base_" + teamNumber).gameObject.GetComponent(typeof(UpgradeLogic));
		UpgradeItem uItem = uLogic.GetUpgrade(iRobotID, upgradeID);
		// Upgraded value is default plus upgrade impact, e.g. 2 + 2 = 4.
		float value = uItem.defaultImpact + uItem.upgradeImpact;
		BroadcastValue(upgradeID, value);
		
		switch (upgradeID) {
		case 0:
			// Upgrade ID 0 is kept as lastWalkSpeed, which the watchdog resends.
			lastWalkSpeed = value;
			break;
		}
	} 
	
	void OnSetAttackDistance(float attackDistance) {
		this.attackDistance = attackDistance;
	}
	
	void OnStopAttacking() {
		stopRecycling = true;
	}
	
	void OnResumeAttacking() {
		stopRecycling = false;
	}
	
	void Start() {
		networkView.RPC("RPCDeactivateAttacking", RPCMode.All);
	}
	
	void FixedUpdate() {
		if (!Network.isServer) return;
		if (dead) return;
		if (stopRecycling) return;
		// A new search runs only while no target is held, so a held resource is not swapped for a
		// nearer one.
		if (lastTarget==null) {
			target = FindNearestResource();
		}
		// robot wird neu auf ein Ziel ausgerichtet
		if (target && target!=lastTarget && IsResourceInFrontOfMe(target)) {
			NetworkView targetNetView = (NetworkView) target.gameObject.GetComponent(typeof(NetworkView));	
			networkView.RPC("RPCAttack", RPCMode.All, targetNetView.viewID);
			networkView.RPC("RPCStopWalking", RPCMode.All, -1.0f);
			networkView.RPC("RPCStopStandOff", RPCMode.All, -1.0f);
			networkView.RPC("RPCSetAnimation", RPCMode.All, "Attack");
			bWasTarget = true;
			lastTarget = target;
		}
		// das alte Ziel verschwindet
		if ( (target!=null) && (target==lastTarget) && bWasTarget &&!IsResourceInFrontOfMe(lastTarget) ) {
			networkView.RPC("RPCStopAttack", RPCMode.All);
			networkView.RPC("RPCResumeWalking", RPCMode.All);
			networkView.RPC("RPCResumeStandOff", RPCMode.All);
			networkView.RPC("RPCSetAnimation", RPCMode.All, "Walk");
			bWasTarget = false;
			lastTarget = null;
		}
		// selbst wenn ein Ziel neu ausgerichtet wird
		if (lastTarget==null && bWasTarget) {
			networkView.RPC("RPCStopAttack", RPCMode.All);
			networkView.RPC("RPCResumeWalking", RPCMode.All);
			networkView.RPC("RPCResumeStandOff", RPCMode.All);
			networkView.RPC("RPCSetAnimation", RPCMode.All, "Walk");
			bWasTarget = false;
			lastTarget = null;
		}
		
		// weil ein RPC-Call offenbar nicht sofort greift!
		if (Time.time-timeLastUpdateBug<timeIntervallBug) return;
		timeLastUpdateBug = Time.time;
		
		if (animation.IsPlaying("Walk")) {
			// Moving under 0.01 units in two seconds while "Walk" plays counts as stuck.
			if ( Vector3.Distance(lastPosition, transform.position)<0.01f ) {
				networkView.RPC("RPCResumeWalking", RPCMode.All);
				networkView.RPC("RPCSetWalkSpeed", RPCMode.All, lastWalkSpeed);
			} else {
				lastPosition = transform.position;
			}
		}
	}
	
	Transform FindNearestResource() {
		Transform nearest = null;
		float minDist = attackDistance;
		Vector3 pos = transform.position;
		Collider[] resources = Physics.OverlapSphere(pos, attackDistance, layerMask);
		for (int i=0; i<resources.Length; i++) {
			// Besides the layer, the name must be "Resource" or the instantiated
			// "Resource(Clone)".
			if (resources[i].name=="Resource(Clone)" || resources[i].name=="Resource") {
				Vector3 rPos = resources[i].transform.position;
				float dist = Vector3.Distance(pos, rPos);
				float angle = Vector3.Angle(rPos - pos, transform.forward);
				if (dist < minDist && angle < maxRotAngle) {
					minDist = dist;
					nearest = resources[i].transform;
				}
			}
		}
		return nearest;
	}
	
	bool IsResourceInFrontOfMe(Transform target) {
		if (target) {
			float angle;
			Vector3 rPos = target.position;
			// in dieser Höhe liegen auch alle anderen Objekte
			if ( Mathf.Abs(rPos.y - transform.position.y) > 2.5f) return false;
			angle =  Vector3.Angle(target.position - transform.position, transform.forward);
			return ( angle < maxRotAngle) ? true : false;
		} else {
			return false;
		}
	}
}

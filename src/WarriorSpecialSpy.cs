/*
 * On touching a "SpyPoint" trigger, disables head look and stand-off and, on the server, stops
 * walking and plays "SpyDown". OnParentToSkelet moves the root to the skeleton's pose, re-enables
 * both components and, on the server, takes money from the opposing team and walks back to
 * lastWaypoint. Upgrade values are set up from the team base's UpgradeLogic as for the other
 * special robots.
 */
using UnityEngine;

public class WarriorSpecialSpy : WarriorSpecialBase {
		
	Transform skelet;
	public Transform lastWaypoint;
	HeadLookController headLookCtrl;
	WarriorStandOff standOffComp;
	float iceTime;
	
	public int moneyTeleporting = 20;
	public int oppTeamNumber = -1;
	public bool overrideValues = true;
	
	float oAttackRate = 1.1f;
	float oAttackRateUpgrade = 1.7f;
	float oDamage = 34f;
	float oDamageUpgrade = 46f;
	float oDistance = 16f;
	float oDistanceUpgrade = 20f;
	float oHealth = 100f;
	float oHealthUpgrade = 120f;
	
	protected override void OnSetRobotType(int iRobotID) {
		UpgradeLogic uLogic = 
			(UpgradeLogic) transform.Find("/Base_" + teamNumber).gameObject.GetComponent(typeof(UpgradeLogic));
		this.iRobotID = iRobotID;
		
		foreach (UpgradeItem uItem in uLogic.GetInvolvedUpgrades(iRobotID)) {
			float value = uItem.defaultImpact;
			BroadcastValue(uItem.upgradeID, value);
		}	
	}
	
	protected override void OnSetUpgradeType(int upgradeID) {
		UpgradeLogic uLogic = 
			(UpgradeLogic) transform.Find("/Base_" + teamNumber).gameObject.GetComponent(typeof(UpgradeLogic));
		UpgradeItem uItem = uLogic.GetUpgrade(iRobotID, upgradeID);
		float value = uItem.defaultImpact + uItem.upgradeImpact;
		BroadcastValue(upgradeID, value);
	} 
	
	void OnSetMoneyTeleporting(int moneyTeleporting) {
		this.moneyTeleporting = moneyTeleporting;
	}
	
	void OnSetOpponentTeam(int oppTeamNumber) {
		this.oppTeamNumber = oppTeamNumber;
	}
	
	void Start () {
		skelet = transform.Find("Skeleton:Skeleton");
		headLookCtrl = (HeadLookController) GetComponent(typeof(HeadLookController));
		standOffComp = (WarriorStandOff) GetComponent(typeof(WarriorStandOff));
	}
	
	void OnTriggerEnter(Collider col) {
		if (col.tag=="SpyPoint") {
			// Null checks allow robots without these components.
			if (headLookCtrl!=null) {
				headLookCtrl.enabled = false;
			}
			if (standOffComp!=null) {
				standOffComp.enabled = false;
			}
			if (!Network.isServer) return;
			networkView.RPC("RPCStopWalking", RPCMode.All, -1.0f); // wegen animation
			networkView.RPC("RPCSetAnimation", RPCMode.All, "SpyDown");
		}
	}

	void OnSetLastWaypoint(Transform lastWaypoint) {
		this.lastWaypoint = lastWaypoint;
	}
		
	void OnParentToSkelet() {
		animation.Stop();
		// The skeleton is a child, so moving the root carries it further; writing the root pose
		// back onto it puts it back on the root.
		transform.root.position = skelet.position;
		transform.root.rotation = skelet.rotation;
		skelet.position = transform.root.position;
		skelet.rotation = transform.root.rotation;
		if (headLookCtrl!=null) {
			headLookCtrl.enabled = true;
		}
		if (standOffComp!=null) {
			standOffComp.enabled = true;
		}	
		if (!Network.isServer) return;
		StealMoney();	
		networkView.RPC("RPCSetAnimation", RPCMode.All, "Walk");
		networkView.RPC("RPCResumeWalking", RPCMode.All);
		// Requires lastWaypoint from OnSetLastWaypoint; the walk starts at the new root position.
		networkView.RPC("RPCWalk", RPCMode.All, transform.position, lastWaypoint.position);
	}
	
	void StealMoney() {
		int stealValue = moneyTeleporting;
		PlayerInfo oppInfo = GameLogic.GetInstance().GetPlayer(oppTeamNumber);
		// Falls der Gegenspieler inzwischen die Gewinnbedingung erfüllt
		// und REcycLand wird beendet.
		if (oppInfo==null) return;
		// Strictly greater: with the default 20, an opponent holding 20 loses nothing and one
		// holding 21 loses 20.
		if (oppInfo.money > moneyTeleporting) {
			// Statistics count only when the local player owns the spy's team.
			if (GameLogic.GetInstance().GetPlayer().teamNumber==teamNumber) {
				UserStatistics.GetInstance().AddStatInt("SumMoney", stealValue);
				UserStatistics.GetInstance().AddStatInt("CurrentMoney", stealValue);
			}
			GameLogic.GetInstance().AddMoney(oppTeamNumber, -stealValue);
			GameLogic.GetInstance().AddMoney(teamNumber, stealValue);		
		}
	}
}

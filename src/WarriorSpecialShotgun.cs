/*
 * Sets up the shotgun robot from its team base's UpgradeLogic: OnSetRobotType stores iRobotID and
 * broadcasts each involved upgrade's default impact, and OnSetUpgradeType broadcasts default plus
 * upgrade impact for one upgrade of that robot. OnSetUpgradeType reads iRobotID, so OnSetRobotType
 * must come first.
 */
using UnityEngine;

public class WarriorSpecialShotgun : WarriorSpecialBase {
	
	public bool overrideValues = true;
	float oAttackRate = 0.5f;
	float oAttackRateUpgrade = 0.7f;
	float oDamage = 30f;
	float oDamageUpgrade = 40f;
	float oDistance = 23f;
	float oDistanceUpgrade = 33f;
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
		// E.g. a default of 30 with an upgrade impact of 10 broadcasts 40.
		float value = uItem.defaultImpact + uItem.upgradeImpact;
		BroadcastValue(upgradeID, value);
	} 
}

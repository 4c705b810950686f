/*
 * Sets up the pistol robot from its team base's upgrade data: default impacts are broadcast when
 * the robot type is set, and default plus upgrade impact when an upgrade is bought.
 */
using UnityEngine;

public class WarriorSpecialPistol : WarriorSpecialBase
{
	// Upgrades
	public bool overrideValues = true;
	
	// override with upgrade system
	float oAttackRate        = 0.5f;
	float oAttackRateUpgrade = 1;
	float oDamage            = 25;
	float oDamageUpgrade     = 35;
	float oDistance          = 20;
	float oDistanceUpgrade   = 25;
	float oHealth            = 100;
	float oHealthUpgrade     = 120;

	protected override void OnSetRobotType(int iRobotID)
	{
		// If no object exists at "/Base_" plus teamNumber, the .gameObject access throws before
		// any value is broadcast.
		UpgradeLogic scriptUpgradeLogic = (UpgradeLogic)transform.Find("/Base_"+teamNumber).gameObject.GetComponent(typeof(UpgradeLogic));
		// set initial values based on info from base	
		this.iRobotID = iRobotID;
		foreach (UpgradeItem upgrade in scriptUpgradeLogic.GetInvolvedUpgrades(iRobotID))
		{
			float value = upgrade.defaultImpact;
			BroadcastValue(upgrade.upgradeID, value);
		}	
	}
	
	protected override void OnSetUpgradeType(int upgradeID)
	{
		UpgradeLogic scriptUpgradeLogic = (UpgradeLogic)transform.Find("/Base_"+teamNumber).gameObject.GetComponent(typeof(UpgradeLogic));
		UpgradeItem upgrade = scriptUpgradeLogic.GetUpgrade(iRobotID, upgradeID);
		// For example, a default of 25 plus an upgrade impact of 10 gives 35.
		float value = upgrade.defaultImpact + upgrade.upgradeImpact;
		BroadcastValue(upgradeID, value);
	}
}

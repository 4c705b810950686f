/*
 * Sets up the laser robot from its team base's upgrade data. Each involved upgrade is first
 * broadcast at its default impact, and a bought upgrade is later broadcast at default plus upgrade
 * impact.
 */
using UnityEngine;

public class WarriorSpecialLaser : WarriorSpecialBase
{
	// Upgrades
	public bool overrideValues = true;
	
	// override with upgrade system
	float oAttackRate        = 0.3f;
	float oAttackRateUpgrade = 0.4f;
	float oDamage            = 45;
	float oDamageUpgrade     = 80;
	float oDistance          = 25;
	float oDistanceUpgrade   = 30;	
	float oHealth            = 100;
	float oHealthUpgrade     = 120;

	protected override void OnSetRobotType(int iRobotID)
	{
		// iRobotID is stored here so that later upgrade lookups use the same robot type.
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
		// The upgrade is looked up by the stored iRobotID, so OnSetRobotType must have run first.
		UpgradeItem upgrade = scriptUpgradeLogic.GetUpgrade(iRobotID, upgradeID);
		float value = upgrade.defaultImpact + upgrade.upgradeImpact;
		BroadcastValue(upgradeID, value);
	}
}

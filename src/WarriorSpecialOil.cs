/*
 * Configures the oil robot from its team base's upgrade data. Involved upgrades are broadcast at
 * their default impact, and a fixed attack rate of 0.3 is pushed afterwards. Bought upgrades are
 * broadcast at default plus upgrade impact.
 */
using UnityEngine;

public class WarriorSpecialOil : WarriorSpecialBase
{
	// Upgrades
	public bool overrideValues = true;
	
	// override with upgrade system
	float oAttackRate     = 0.3f;
	float oDamage         = 3;
	float oDamageUpgrade  = 4;
	float oDistance        = 18;
	float oDistanceUpgrade = 23;
	float oHealth         = 100;
	float oHealthUpgrade  = 120;

	protected override void OnSetRobotType(int iRobotID)
	{
		UpgradeLogic scriptUpgradeLogic = (UpgradeLogic)transform.Find("/Base_"+teamNumber).gameObject.GetComponent(typeof(UpgradeLogic));
		// set initial values based on info from base	
		this.iRobotID = iRobotID;
		foreach (UpgradeItem upgrade in scriptUpgradeLogic.GetInvolvedUpgrades(iRobotID))
		{
			float value = upgrade.defaultImpact;
			BroadcastValue(upgrade.upgradeID, value);
		}
		
		// This is broadcast to this object and its children after the loop, so it comes last in
		// this call.
		BroadcastMessage("OnSetAttackRate", oAttackRate);
	}
	
	protected override void OnSetUpgradeType(int upgradeID)
	{
		UpgradeLogic scriptUpgradeLogic = (UpgradeLogic)transform.Find("/Base_"+teamNumber).gameObject.GetComponent(typeof(UpgradeLogic));
		UpgradeItem upgrade = scriptUpgradeLogic.GetUpgrade(iRobotID, upgradeID);
		// For example, a default of 3 plus an upgrade impact of 1 gives 4.
		float value = upgrade.defaultImpact + upgrade.upgradeImpact;
		BroadcastValue(upgradeID, value);
	}
}

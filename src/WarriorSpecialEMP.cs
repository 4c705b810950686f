/*
 * EMP warrior: it records its robot type when that type is set and looks up upgrades for that
 * type. Its stats therefore receive the type's defaults first, then the default plus the upgrade
 * impact.
 */
using UnityEngine;

public class WarriorSpecialEMP : WarriorSpecialBase 
{
	public bool overrideValues = true;
	
	private float oAttackRate 		= 0.2f;
	private float oAttackRateUpgrade 	= 0.25f;
	private float oDamage 			= 5f;
	private float oDamageUpgrade 		= 15f;
	private float oDistance 		= 22;
	private float oDistanceUpgrade 	= 29;
	private float oHealth 			= 100;
	private float oHealthUpgrade 		= 120;
	
	protected override void OnSetRobotType(int iRobotID)
	{
		UpgradeLogic scriptUpgrade = (UpgradeLogic)(transform.Find("/Base_"+teamNumber).gameObject.GetComponent(typeof(UpgradeLogic)));
		
		//override this value
		this.iRobotID = iRobotID;
	
		//assign
		foreach(UpgradeItem upgrade in scriptUpgrade.GetInvolvedUpgrades(iRobotID))
		{
			float value = upgrade.defaultImpact;
			BroadcastValue(upgrade.upgradeID, value);
		}
	}
	
	protected override void OnSetUpgradeType(int upgradeID)
	{
		UpgradeLogic scriptUpgrade = (UpgradeLogic)(transform.Find("/Base_"+teamNumber).gameObject.GetComponent(typeof(UpgradeLogic)));
		
		//trigger change of upgrade
		UpgradeItem upgrade = scriptUpgrade.GetUpgrade(iRobotID, upgradeID);
		float value = upgrade.defaultImpact + upgrade.upgradeImpact;
		BroadcastValue(upgradeID, value);
	}
}

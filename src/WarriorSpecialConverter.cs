/*
 * Converter warrior: it works like the base, but it records its robot type and reads upgrades for
 * that type. After the type's default values are applied, attack damage is forced to oDamage, so
 * the fixed 5 replaces whatever value upgrade ID 2 sent.
 */
using UnityEngine;

public class WarriorSpecialConverter : WarriorSpecialBase 
{
	public bool canConverterConvertConverter = false;
	public bool overrideValues = true;
	
	private float oAttackRate 		= 0.15f;
	private float oAttackRateUpgrade 	= 0.15f;
	private float oDamage 			= 5f;
	private float oDamageUpgrade 		= 6f;
	private float oDistance 		= 22.5f;
	private float oDistanceUpgrade 	= 23;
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
		// This is sent without DontRequireReceiver, so a component handling OnSetAttackDamage must
		// exist under this object or Unity logs an error.
		BroadcastMessage("OnSetAttackDamage", oDamage);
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

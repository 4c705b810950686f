/*
 * Equips the ice robot with front and back cannon models at Awake. Both cannons are parented to
 * the left forearm bone and placed with local offsets and Euler rotations set in the inspector.
 * Upgrade values are taken from the team base in the same way as the other special robots.
 */
using UnityEngine;

public class WarriorSpecialIce : WarriorSpecialBase
{
	public Transform canonFrontPrefab;
	public Vector3 posCanonFront, rotCanonFront;
	
	public Transform canonBackPrefab;
	public Vector3 posCanonBack, rotCanonBack;
	
	// Upgrades
	public bool overrideValues = true;
	
	// override with upgrade system
	float oAttackRate        = 0.3f;
	float oAttackRateUpgrade = 0.6f;
	float oDamage            = 12;
	float oDamageUpgrade     = 26;
	float oDistance          = 22;
	float oDistanceUpgrade   = 27;
	float oHealth            = 100;
	float oHealthUpgrade     = 120;

	protected override void Awake() {
		// The base class's Awake runs before the cannons are added.
		base.Awake();
		Object g = Instantiate(canonFrontPrefab, transform.position, transform.rotation);
		GameObject gg = ObjectToGameObject(g);
		
		// The next two lines overwrite the local pose, so the spawn pose only matters until then.
		gg.transform.parent = transform.Find("Skeleton:Skeleton/Skeleton:SpineRoot/Skeleton:Spine/Skeleton:SpineEff/Skeleton:LArmRoot/Skeleton:LUpperArm/Skeleton:LUnderArm");
		
		gg.transform.localPosition = posCanonFront;
		// rotCanonFront holds Euler angles in degrees, turned into a rotation relative to the
		// bone.
		gg.transform.localRotation = Quaternion.Euler(rotCanonFront);
		
		g = Instantiate(canonBackPrefab, transform.position, transform.rotation);
		gg = ObjectToGameObject(g);
		
		gg.transform.parent = transform.Find("Skeleton:Skeleton/Skeleton:SpineRoot/Skeleton:Spine/Skeleton:SpineEff/Skeleton:LArmRoot/Skeleton:LUpperArm/Skeleton:LUnderArm");
		
		gg.transform.localPosition = posCanonBack;
		gg.transform.localRotation = Quaternion.Euler(rotCanonBack);
	}
	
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
	}
	
	protected override void OnSetUpgradeType(int upgradeID)
	{
		// For example, a default of 12 plus an upgrade impact of 14 gives 26.
		UpgradeLogic scriptUpgradeLogic = (UpgradeLogic)transform.Find("/Base_"+teamNumber).gameObject.GetComponent(typeof(UpgradeLogic));
		UpgradeItem upgrade = scriptUpgradeLogic.GetUpgrade(iRobotID, upgradeID);
		float value = upgrade.defaultImpact + upgrade.upgradeImpact;
		BroadcastValue(upgradeID, value);
	}
}

/*
 * Gives every warrior type its shared behaviour: a weapon attached to the left-arm bone on spawn,
 * stat values pushed to child components by upgrade ID, and a death sequence. OnSetTeam must come
 * before OnSetRobotType or OnSetUpgradeType, because both find the team's base by number and read
 * its UpgradeLogic. The *ToRPC methods forward a choice to the server through RPCSetRobotType and
 * RPCSetUpgradeType. On death, the server spawns a resource barrel and destroys the robot half a
 * second later.
 */
using UnityEngine;

[System.Serializable]
public class BendingSegment
{
	public float bendingMultiplier = .6f;
	public float maxAngleDifference = 30f;
	public float maxBendingAngle = 80f;
	public float responsiveness = 5f;
	
	public Transform firstTransform;
	public Transform lastTransform;	
	public float thresholdAngleDifference;
	
	// Helper variables.
	internal float angleH;
	internal float angleV;
	internal Vector3 dirUp;
	internal Vector3 referenceLookDir;
	internal Vector3 referenceUpDir;
	internal int chainLength;
	internal Quaternion[] origRotations;
}

[System.Serializable]
public class NonAffectedJoints
{
	public Transform joint;
	public float effect;
}

public class WarriorSpecialBase : MonoBehaviour 
{
	public GameObject upgradeBasis = null;

	public GameObject explodePrefab = null;
	public GameObject resourcePrefab = null;

	public bool dead = false;
	public Transform weaponPrefab = null;
	protected GameObject weaponGO = null;

	public int teamNumber = -1;
	public int iRobotID = -1;

	public Vector3 weaponPosition = Vector3.zero;
	public Vector3 weaponOrientation = Vector3.zero;

	public float health = 100;

	protected virtual void Awake()
	{
		Object instWeapon = Instantiate(weaponPrefab, transform.position, transform.rotation);
		weaponGO = ObjectToGameObject(instWeapon);
		// Because the weapon is parented to the left-arm effector bone, weaponPosition and
		// weaponOrientation are offsets relative to that bone.
		weaponGO.transform.parent = transform.Find("Skeleton:Skeleton/Skeleton:SpineRoot/Skeleton:Spine/Skeleton:SpineEff/Skeleton:LArmRoot/Skeleton:LUpperArm/Skeleton:LUnderArm/Skeleton:LArmEff");
		weaponGO.transform.localPosition = weaponPosition;
		weaponGO.transform.localRotation = Quaternion.Euler(weaponOrientation);
	}

	protected virtual void OnSetTeam(int teamNumber)
	{
		this.teamNumber = teamNumber;
	}

	protected virtual void OnSetRobotTypeToRPC(int iRobotID)
	{
		networkView.RPC("RPCSetRobotType", RPCMode.Server, iRobotID);
	}

	protected virtual void OnSetUpgradeTypeToRPC(int upgradeType)
	{
		networkView.RPC("RPCSetUpgradeType", RPCMode.Server, upgradeType);
	}

	protected virtual void OnSetRobotType(int iRobotID)
	{
		// The leading slash makes Find search from the scene root, so team 1 resolves to the
		// top-level object Base_1.
		UpgradeLogic scriptUpgrade = (UpgradeLogic)(transform.Find("/Base_"+teamNumber).gameObject.GetComponent(typeof(UpgradeLogic)));

		//assign
		foreach(UpgradeItem upgrade in scriptUpgrade.GetInvolvedUpgrades(iRobotID))
		{
			// A freshly set type starts from each involved upgrade's defaultImpact; upgraded
			// values arrive later through OnSetUpgradeType.
			float value = upgrade.defaultImpact;
			BroadcastValue(upgrade.upgradeID, value);
		}
	}

	protected virtual void OnSetUpgradeType(int upgradeID)
	{
		UpgradeLogic scriptUpgrade = (UpgradeLogic)(transform.Find("/Base_"+teamNumber).gameObject.GetComponent(typeof(UpgradeLogic)));

		//trigger change of upgrade
		UpgradeItem upgrade = scriptUpgrade.GetUpgrade(upgradeID);
		// An upgraded stat is the default plus the bonus: a defaultImpact of 5 with an
		// upgradeImpact of 6 yields 11.
		float value = upgrade.defaultImpact + upgrade.upgradeImpact;
		BroadcastValue(upgradeID, value);
	}

	public void BroadcastValue(int upgradeID, float value)
	{
		// Maps each upgrade ID to the message that its receiving component handles. IDs outside 0
		// to 13 are ignored, and DontRequireReceiver lets a robot without a given stat skip that
		// message silently.
		switch(upgradeID)
		{
		case 0:
			BroadcastMessage("OnSetWalkSpeed", value, SendMessageOptions.DontRequireReceiver);
			break;
		case 1:
			BroadcastMessage("OnSetAttackRate", value, SendMessageOptions.DontRequireReceiver);
			break;
		case 2:
			BroadcastMessage("OnSetAttackDamage", value, SendMessageOptions.DontRequireReceiver);
			break;
		case 3:
			BroadcastMessage("OnSetAttackDistance", value, SendMessageOptions.DontRequireReceiver);
			break;
		case 4:
			BroadcastMessage("OnSetHealth", value, SendMessageOptions.DontRequireReceiver);
			break;
		case 5:
			BroadcastMessage("OnSetEnemyKOTime", value, SendMessageOptions.DontRequireReceiver);
			break;
		case 6:
			BroadcastMessage("OnSetOppositeTime", value, SendMessageOptions.DontRequireReceiver);
			break;
		case 7:
			BroadcastMessage("OnSetShieldPower", value, SendMessageOptions.DontRequireReceiver);
			break;
		case 8:
			BroadcastMessage("OnSetShieldRadius", value, SendMessageOptions.DontRequireReceiver);
			break;
		case 9:
			BroadcastMessage("OnSetTransportSpeed", value, SendMessageOptions.DontRequireReceiver);
			break;
		case 10:
			BroadcastMessage("OnSetIceTime", value, SendMessageOptions.DontRequireReceiver);
			break;
		case 11:
			BroadcastMessage("OnSetOilBrakeTime", value, SendMessageOptions.DontRequireReceiver);
			break;
		case 12:
			BroadcastMessage("OnSetRecyclingQuality", value, SendMessageOptions.DontRequireReceiver);
			break;
		case 13:
			BroadcastMessage("OnSetMoneyTeleporting", value, SendMessageOptions.DontRequireReceiver);
			break;
		}
	}

	private void OnSetHealth(float health)
	{
		this.health = health;
	}


	protected virtual void OnDead()
	{
		// The flag makes the death sequence run once, even if several hits report it.
		if(dead)
			return;

		Instantiate(explodePrefab, transform.position + Vector3.up * 2.5f, transform.rotation);
		SendMessage("OnDestroyStatusCircle");
		
		if(Network.isServer)
		{
			NetworkViewID viewID = GameLogic.GetInstance().GetNextNetworkViewID();
			// The barrel's view ID comes from GameLogic on the server, and the robot's network
			// destruction is scheduled 0.5 s later through Invoke.
			networkView.RPC("SpawnBarrel", RPCMode.Server, Network.player, viewID);
			Invoke("InvokeDestroyRobot", 0.5f);
		}

		animation.Stop();
		animation.Play("Dead");

		dead = true;
	}

	[RPC]
	private void SpawnBarrel(NetworkPlayer player, NetworkViewID viewID)
	{
		// This runs where the RPC lands, the server, and gives the new barrel the passed view ID.
		GameObject instance = (GameObject) Instantiate(resourcePrefab, transform.position, transform.rotation);
		Transform instTransform = instance.transform;
		instTransform.networkView.viewID = viewID;
	}

	private void InvokeDestroyRobot()
	{
		if(Network.isServer)
		{
			Network.Destroy(gameObject);
		}
	}

	private void OnEndThisLevel()
	{
		SendMessage("OnSetAnimation", "Idle");
		SendMessage("OnStopWalking");
		SendMessage("OnStopAttacking");
		SendMessage("OnStopOnHitLogic");
		SendMessage("OnStopStandOff");
		
		// Disabling the component stops its per-frame callbacks once the other systems have been
		// halted.
		enabled = false;
	}

	public GameObject ObjectToGameObject(Object obj)
	{
		string name = obj.name;
		obj.name = GetInstanceID().ToString();
		
		GameObject go = GameObject.Find(obj.name);
		go.name = name;
		return go;
	}
}

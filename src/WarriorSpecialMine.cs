/*
 * Drives the mine-laying robot. Every frame it resets the MineTarget child to its start offset and
 * clamps that child's world x to the range -20 to 20. On the server, it fires at the target once
 * per second while walking with no current target. EMP or ice hits pause firing for a set time,
 * and a flight pauses it until OnSetReadyFlown. SpawnMine creates each launched mine on every peer
 * with a shared view ID.
 */
using UnityEngine;

public class WarriorSpecialMine : WarriorSpecialBase
{
	WarriorAttack wAttack;
	
	float timeLastUpdate;
	private float timeIntervall = 1;
	bool stopped;
	
	public Rigidbody bullet;
	public float speed;
	public Transform lastMine;
	
	// Upgrades
	public bool overrideValues = true;
	
	// override with upgrade system
	float oAttackRate        = 0.15f;
	float oAttackRateUpgrade = 0.3f;
	float oDamage            = 45;
	float oDamageUpgrade     = 65;
	float oHealth            = 100;
	float oHealthUpgrade     = 120;
	
	private Vector3 initTargetPos = Vector3.zero;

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
		UpgradeLogic scriptUpgradeLogic = (UpgradeLogic)transform.Find("/Base_"+teamNumber).gameObject.GetComponent(typeof(UpgradeLogic));
		UpgradeItem upgrade = scriptUpgradeLogic.GetUpgrade(iRobotID, upgradeID);
		float value = upgrade.defaultImpact + upgrade.upgradeImpact;
		BroadcastValue(upgradeID, value);
	}
	
	void Start()
	{
		networkView.RPC("RPCDeactivateAttacking", RPCMode.All);
		wAttack = (WarriorAttack)GetComponent(typeof(WarriorAttack));
		// Stored so that Update can undo any movement of the target each frame.
		initTargetPos = transform.Find("MineTarget").localPosition;
		
		if (Network.isServer)
		{
			// The server allocates one view ID and sends it to all peers so MineTarget's network
			// view matches everywhere.
			NetworkViewID viewID = GameLogic.GetInstance().GetNextNetworkViewID();
			networkView.RPC("SyncMineNetworkViewId", RPCMode.All, viewID);
		}
	}
	
	void Update()
	{
		float minX = -20;
		float maxX = 20;
		Transform mineTarget = transform.Find("MineTarget");
		
		if (mineTarget)
		{
			// For example, if the reset offset puts the target at x = 25, it is moved to x = 20
			// while y and z stay the same.
			mineTarget.localPosition = initTargetPos;
			Vector3 targetPos = mineTarget.position;
			if (targetPos.x < minX) targetPos.x = minX;
			if (targetPos.x > maxX) targetPos.x = maxX;
			mineTarget.position = targetPos;
		}
		
		if (!Network.isServer) return;
		if (dead) return;
		if (stopped) return;
		if (Time.time - timeLastUpdate < timeIntervall) return;

		timeLastUpdate = Time.time;
		
		// Fires only while the Walk animation is playing and WarriorAttack holds no last target.
		if (animation.IsPlaying("Walk")
			&& wAttack.lastTarget == null)
		{
			networkView.RPC("RPCAttack", RPCMode.All, mineTarget.networkView.viewID);
		}
	}
	
	void OnHit(AttackTarget hit)
	{
		if (!Network.isServer) return;
		
		if (hit.weapon == EquipType.EMP)
		{
			stopped = true;
			// Cancelling a pending reset restarts the timer, so the latest EMP or ice hit decides
			// when firing resumes.
			if (IsInvoking("ResetStopped")) CancelInvoke("ResetStopped");
			Invoke("ResetStopped", hit.enemyKOTime);
		}
		
		if (hit.weapon == EquipType.Ice)
		{
			stopped = true;
			if (IsInvoking("ResetStopped")) CancelInvoke("ResetStopped");
			Invoke("ResetStopped", hit.iceTime);
		}
	}
	
	void ResetStopped()
	{
		stopped = false;
	}
	
	void OnSetReadyToFly()
	{
		networkView.RPC("RPCStopAttack", RPCMode.All);
		// This also blocks the server's firing in Update until OnSetReadyFlown.
		stopped = true;
	}
	
	void OnSetReadyFlown()
	{
		stopped = false;
	}
	
	[RPC]
	void SyncMineNetworkViewId(NetworkViewID viewID)
	{
		if (transform.Find("MineTarget") != null)
		{
			transform.Find("MineTarget").networkView.viewID = viewID;
		}
	}
	
	[RPC]
	void SpawnMine(NetworkPlayer player, NetworkViewID viewID, Vector3 dir, Vector3 position, Quaternion rotation)
	{
		Rigidbody mine = (Rigidbody)Instantiate(bullet, position, rotation);
		
		Transform tMine = mine.transform;
		// The view ID passed in makes the mine match on every peer, and the mine flies along dir
		// at speed.
		tMine.networkView.viewID = viewID;
		tMine.rigidbody.velocity = dir * speed;
		tMine.forward = dir;
		
		lastMine = tMine;
		// Children receive the new mine through OnSetLastMine.
		BroadcastMessage("OnSetLastMine", lastMine);
	}
}

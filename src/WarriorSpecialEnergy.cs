/*
 * Scans for teammates once per second on the server and adds any found inside the shield radius to
 * shieldedMembers, at most one new member per scan. Each addition is also passed to this object's
 * own components as OnAttack. Upgrade values come from the team's base: OnSetRobotType broadcasts
 * default impacts, and OnSetUpgradeType broadcasts default plus upgrade impact. OnSetShieldRadius
 * and OnSetShieldPower overwrite the stored radius and power when those messages arrive.
 */
using UnityEngine;
using System.Collections.Generic;

public class WarriorSpecialEnergy : WarriorSpecialBase
{
	float timeLastUpdate;
	AttackTarget attackTarget;
	
	public bool affectedByEnergyPower;
	
	private float timeIntervall = 1;
	/// <summary>
	/// Teammates whose vertical distance is at least this much are ignored, even if they are inside
	/// the sphere.
	/// </summary>
	private float heightEpsilon = 1;
	private float shieldRadius = 18;
	private float shieldPower = 95;
	
	/// <summary>
	/// Layer masks are bit sets, so OverlapSphere returns only colliders on layer 11.
	/// </summary>
	int robotLayerMask = 1 << 11; // everything that has Robot layerNumber (2048)
	
	public List<Transform> shieldedMembers = new List<Transform>();
	
	// Upgrades
	public bool overrideValues = true;
	
	// override with upgrade system
	float oHealth        = 100;
	float oHealthUpgrade = 120;
	
	protected override void OnSetRobotType(int iRobotID)
	{
		// The base is looked up by the absolute path "/Base_" plus teamNumber. Each upgrade that
		// involves this robot type is broadcast at its default impact, so an upgrade that has not
		// been bought still sets its base value.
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
		// A bought upgrade applies the sum of both impacts; for example, a default of 100 and an
		// upgrade impact of 20 give 120.
		float value = upgrade.defaultImpact + upgrade.upgradeImpact;
		BroadcastValue(upgradeID, value);
	}
	
	void OnSetShieldRadius(float shieldRadius)
	{
		this.shieldRadius = shieldRadius;
	}
	
	void OnSetShieldPower(float shieldPower)
	{
		this.shieldPower = shieldPower;
	}
	
	void Start()
	{
		networkView.RPC("RPCDeactivateAttacking", RPCMode.All);
		networkView.RPC("RPCStopLooking", RPCMode.All, -1.0f);
		weaponGO.SendMessage("OnSetTeam", teamNumber);
	}
	
	void Update()
	{
		if (!Network.isServer) return;
		
		// Throttles the scan; at 60 fps, roughly every 60th frame gets past this check.
		if (Time.time - timeLastUpdate < timeIntervall) return;
		timeLastUpdate = Time.time;
		
		Collider[] hitColliders = Physics.OverlapSphere(transform.position, shieldRadius, robotLayerMask);

		for (int j = 0; j < hitColliders.Length; j++)
		{
		    // Skips itself and keeps only colliders with the same tag as this robot.
		    if (hitColliders[j].transform != transform
				&& hitColliders[j].tag == tag)
			{
				Vector3 pos = hitColliders[j].transform.position;
					
				if (Mathf.Abs(pos.y - transform.position.y) < heightEpsilon)
				{
					Transform g = hitColliders[j].transform;
					
					if (!shieldedMembers.Contains(g))
					{
						// When affectedByEnergyPower is false, objects named exactly like this one
						// are left out.
						if (affectedByEnergyPower
							|| (!affectedByEnergyPower && g.name != name))
						{
							shieldedMembers.Add(g);
							SendMessage("OnAttack", g, SendMessageOptions.DontRequireReceiver);
							// Returning here means the prune below is skipped on any tick that
							// adds a member.
							return;
						}
					}
				}
			}
		}
		
		// remove team members that no longer exist
		for (int i = 0; i < shieldedMembers.Count; i++)
		{
			Transform t = shieldedMembers[i];
			
			// Destroyed Unity objects compare equal to null, so this drops members that have left
			// the scene.
			if (t == null)
			{
				shieldedMembers.Remove(t);
			}
		}
	}
}

/*
 * Flies a waypoint path while carrying another robot, then sets both down at the last waypoint.
 * FixedUpdate eases currentHeading toward the current waypoint. Update turns that heading into
 * motion, drags the cargo along when it is close, and advances targetwaypoint. A transport begins
 * with OnStartToTransportRobot, and waypoints can be appended over the network. The base's
 * UpgradeLogic.currentFlyingRobot is set to this robot in Start and cleared on death, on a team
 * change, or when a transport starts.
 */
using UnityEngine;
using System.Collections.Generic;

public class WarriorSpecialFly : WarriorSpecialBase
{
	/// <summary>
	/// The cargo is snapped to the flyer only while it is closer than this distance.
	/// </summary>
	public float transportDist = 4;
	public List<Vector3> waypoints;
	public float waypointRadius = 1.5f;
	public float damping = 2;
	public bool faceHeading = true;
	public bool isMine = false;
	public bool loop;
	public Transform lastWaypoint;
	
	private Vector3 currentHeading;
	private Vector3 targetHeading;
	private int targetwaypoint;
	private Transform xform;
	private bool useRigidbody;
	private Rigidbody rigidmember;
	
	public GameObject robotToTransport;
	private bool currentlyTransporting = false;
	private float transportSpeed = 2;
	
	// Skeleton
	public Transform skelet = null;
	
	// Upgrades
	public bool overrideValues = true;
	
	// override with upgrade system
	float oAttackRate        = 0.5f;
	float oAttackRateUpgrade = 0.7f;
	float oDamage            = 30;
	float oDamageUpgrade     = 50;
	float oDistance          = 20;
	float oDistanceUpgrade   = 30;
	float oHealth            = 100;
	float oHealthUpgrade     = 120;
	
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
		
		if (upgradeID == 9) // movement speed for airly
		{
			// Upgrade 9 raises damping from 2 to 4, so the Lerp in FixedUpdate closes the heading
			// gap twice as fast.
			damping = 4;
		}
	}
	
	void OnSetTransportSpeed(float transportSpeed)
	{
		this.transportSpeed = transportSpeed;
	}
	
	void Start()
	{
		skelet = transform.Find("Skeleton:Skeleton");
		
		xform = transform;
		currentHeading = xform.forward;
		targetwaypoint = 0;
		
		// A non-kinematic rigidbody is moved through its velocity; otherwise Update moves the
		// transform directly.
		if (rigidbody != null && !rigidbody.isKinematic)
		{
			useRigidbody = true;
			rigidmember = rigidbody;
		}
		else
		{
			useRigidbody = false;
		}
		
		if (GameObject.Find("/Base_"+teamNumber) != null)
		{
			UpgradeLogic scriptUpgradeLogic = (UpgradeLogic)GameObject.Find("/Base_"+teamNumber).GetComponent(typeof(UpgradeLogic));
			scriptUpgradeLogic.currentFlyingRobot = transform;
		}
	}
	
	protected override void OnDead()
	{
		base.OnDead();
		
		UpgradeLogic ul = (UpgradeLogic)transform.Find("/Base_"+teamNumber).gameObject.GetComponent(typeof(UpgradeLogic));

		// The slot is cleared only if it still points at this robot, so a newer flyer's
		// registration is kept.
		if (ul.currentFlyingRobot == transform)
		{
			ul.currentFlyingRobot = null;
			GameLogic.GetInstance().SetFlyingRobotEquipped(teamNumber, false);
		}
	}
	
	void OnChangedTeam(int oldTeamNumber)
	{
		UpgradeLogic ul = (UpgradeLogic)transform.Find("/Base_"+oldTeamNumber).gameObject.GetComponent(typeof(UpgradeLogic));

		if (ul.currentFlyingRobot == transform)
		{
			ul.currentFlyingRobot = null;
			GameLogic.GetInstance().SetFlyingRobotEquipped(oldTeamNumber, false);
		}
	}
	
	void OnSetOwnership()
	{
		isMine = true;
	}
	
	void OnPlaySound()
	{
	}
	
	void OnStartToTransportRobot(GameObject robotToTransport)
	{
		this.robotToTransport = robotToTransport;
		currentlyTransporting = true;
		
		UpgradeLogic ul = (UpgradeLogic)transform.Find("/Base_"+teamNumber).gameObject.GetComponent(typeof(UpgradeLogic));

		// Unlike OnDead, this gives up the base slot without reporting the team's flying robot as
		// unequipped.
		if (ul.currentFlyingRobot == transform)
		{
			ul.currentFlyingRobot = null;
		}
	}
	
	void OnParentToSkelet()
	{
		transform.root.position = skelet.position;
		skelet.position = transform.root.position;
	}
	
	void animCrossFade()
	{
		networkView.RPC("RPCSetAnimation", RPCMode.All, "FlyIdle");
	}
	
	void FixedUpdate()
	{
		if (!currentlyTransporting) return;

		// targetHeading is the raw offset and is not normalized, so speed shrinks as the waypoint
		// nears. Each step closes damping*deltaTime of the gap; for example, 2 * 0.02 s is 4% per
		// fixed step.
		targetHeading = waypoints[targetwaypoint]-xform.position;
		currentHeading = Vector3.Lerp(currentHeading, targetHeading, (damping * Time.deltaTime));
	}
	
	void Update()
	{
		if (!currentlyTransporting) return;
		
		if (robotToTransport != null)
		{
			float distToRob = Vector3.Distance(transform.position, robotToTransport.transform.position);
			
			// Within transportDist, the cargo is placed 2 units along its own forward from the
			// flyer and takes the flyer's rotation; farther away, it is left behind.
			if (distToRob < transportDist)
			{
				robotToTransport.transform.position = transform.position + robotToTransport.transform.forward.normalized * 2;
				robotToTransport.transform.rotation = transform.rotation;
			}
		}

		if (useRigidbody)
		{
			// For example, a heading of length 3 with transportSpeed 2 gives 6 units per second.
			rigidmember.velocity = currentHeading*(transportSpeed);
		}
		else
		{
			xform.position += currentHeading * Time.deltaTime * transportSpeed;
		}
		
		if (faceHeading)
		{			
			xform.LookAt(xform.position + currentHeading);
		}
		
		//if reached destination
		if (Vector3.Distance(xform.position, waypoints[targetwaypoint]) <= waypointRadius)
		{
			// Coming within waypointRadius (1.5 by default) moves the target on to the next
			// waypoint.
			targetwaypoint++;
			
			//loop waypoint
			if (targetwaypoint >= waypoints.Count)
			{
				
				targetwaypoint = 0;
				
				if (!loop)
				{
					if (Network.isServer)
					{
						// Both robots land at the last waypoint but keep their own x, and every
						// peer is told to resume walking. Only cargo with this robot's tag is
						// released this way.
						Vector3 dest = waypoints[waypoints.Count-1];
						
						if (robotToTransport != null && robotToTransport.tag == tag)
						{
							dest.x = robotToTransport.transform.position.x;
							robotToTransport.networkView.RPC("RPCSetPosition", RPCMode.All, dest);
							robotToTransport.networkView.RPC("RPCResumeStandOff", RPCMode.All);
							robotToTransport.networkView.RPC("RPCResumeWalking", RPCMode.All);
							robotToTransport.networkView.RPC("RPCSetAnimation", RPCMode.All, "Walk");
							robotToTransport.networkView.RPC("RPCSetReadyFlown", RPCMode.All);
						}

						dest.x = transform.position.x;
						networkView.RPC("RPCSetPosition", RPCMode.All, dest);
						networkView.RPC("RPCResumeStandOff", RPCMode.All);
						networkView.RPC("RPCResumeWalking", RPCMode.All);
						networkView.RPC("RPCResetAnimation", RPCMode.All);
						networkView.RPC("RPCSetAnimation", RPCMode.All, "Walk");
					}
					
					// This runs on every peer, so the transport ends locally everywhere.
					robotToTransport = null;
					currentlyTransporting = false;
				}
			}
		}
	}
	
	[RPC]
	private void RPCAddTransportWaypoint(Vector3 pos)
	{
		waypoints.Add(pos);
	}
	
	[RPC]
	private void RPCTransportRobot(NetworkViewID viewID)
	{
		// This sets the cargo only; currentlyTransporting is not changed here.
		NetworkView nView = NetworkView.Find(viewID);
		robotToTransport = nView.gameObject;
	}
	
	// DrawWaypoints
	public void OnDrawGizmos()
	{
		Gizmos.color = Color.red;
		
		// Draws a red segment between each consecutive pair of waypoints; fewer than two waypoints
		// draw nothing.
		for (int j = 0; j < waypoints.Count; j++)
		{
			Vector3 p = waypoints[j];
			if (j > 0)
			{
				Vector3 n = waypoints[j-1];
				Gizmos.DrawLine(n, p);
			}
		}
	}
}

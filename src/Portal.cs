/*
 * Server-side teleporter. A robot entering an IN portal is moved to the linked point. An OUT
 * portal queues arriving robots and releases them toward the link one at a time, every
 * timeIntervall seconds. An IN portal holds one robot in robot; a second arrival is stopped and
 * parked in robotWaiting until OnResetWait, sent when a robot leaves the trigger, or FixedUpdate
 * transfers it. Transfers are replayed on all peers through RPCs, and RPCOnPortaled plays effects
 * and sounds everywhere.
 */
using System.Collections.Generic;
using UnityEngine;

public class Portal : MonoBehaviour 
{	
	
	public Transform portalLink;
	
	public bool portalIN;
	
	public Transform robot;		// only PortalIN
	/// <summary>
	/// Robot halted at an IN portal while another occupies it. Only one is held, and a later
	/// arrival replaces it.
	/// </summary>
	public Transform robotWaiting;
	
	public AudioClip	soundPortaled;
	public AudioClip	soundAbsorption;
	
	public Transform invokedRobot;
	/// <summary>
	/// Seconds between queued releases; also sent to transferred robots as their portal time.
	/// </summary>
	private float timeIntervall = 0.5f;
	public List<Transform> invokeRobots = new List<Transform>();
	/// <summary>
	/// -1 until OnSetTeam is called; InvokeResumeWalking releases only robots whose team matches.
	/// </summary>
	private int teamNumber = -1;
	
	
	void Awake () 
	{		
		if (networkView != null)
		{
			networkView.group = 31;
		}
	}
	
	void Start () 
	{

	}
	
	void OnEndThisLevel ()
	{
		CancelInvoke();
		if ( robot != null )
		{
			robot.BroadcastMessage ( "OnEndThisLevel" );
		}
		
		if ( robotWaiting != null )
		{
			robotWaiting.BroadcastMessage ( "OnEndThisLevel" );
		}
		
	}
	void OnSetTeam ( int teamNumber )
	{
		this.teamNumber = teamNumber;
	}
	

	void OnTriggerEnter (Collider other) 
	{
		if ( Network.isServer == false )
		{
			return;
		}
		
		if ( other.tag != "Warrior_Team" && other.tag != "Warrior_Opponent")
		{
			return;
		}
				
				
		if ( portalIN == true ) 
		{
			if ( robot != null )
			{
				// An occupant still playing EMPResponse does not block the portal, so the newcomer
				// is transferred at once.
				if ( robot.animation.IsPlaying ( "EMPResponse" ) )
				{
					TransferRobot ( other.transform, portalLink );
				}
				else
				{
					robotWaiting = other.transform;

					robotWaiting.networkView.RPC("RPCStopWalking", RPCMode.All, -1.0f);
					robotWaiting.networkView.RPC("RPCSetAnimation", RPCMode.All, "Idle");
					
					return;
				}
			}
			else
			{		
				TransferRobot ( other.transform, portalLink );
			}
		}
		
		// portalIN cannot change inside this method, so this block runs only for OUT portals.
		if ( portalIN == false )
		{
			// enquue collider
			invokeRobots.Add(other.transform);
			
			// Each arrival schedules a release, and each release schedules another while the queue
			// is not empty, so several releases can be pending at once.
			Invoke ( "InvokeResumeWalking", timeIntervall );
		}
	}
	
	
	void OnTriggerStay (Collider other) 
	{
		if ( Network.isServer == false )
		{
			return;
		}

		if ( other.tag != "Warrior_Team" && other.tag != "Warrior_Opponent")
		{
			return;
		}

		// Picks up a robot already inside the trigger once the portal frees up, because
		// OnTriggerEnter fires only when it enters.
		if ( portalIN == true && robot == null && robotWaiting == null )
		{
			TransferRobot ( other.transform, portalLink );
		}
				
		
	}
	
	void OnResetWait ()
	{
		// Clearing robot frees the portal. A parked robot is then transferred straight away and
		// becomes the new occupant.
		if ( robot )
			robot = null;
				
		if ( robotWaiting != null )
		{
			TransferRobot ( robotWaiting, portalLink );
			robotWaiting = null;
		}
		
	}
	
	
	void TransferRobot( Transform toTransfer, Transform link ) 
	{
		// The transferred robot becomes the occupant and blocks further entries until OnResetWait
		// clears it.
		robot = toTransfer;
		
		if ( toTransfer.GetComponent(typeof(WarriorNetwork)) != null ) 
		{
			toTransfer.networkView.RPC("RPCSetPosition", RPCMode.All, link.position);
			toTransfer.networkView.RPC("RPCWalk", RPCMode.All, link.position, link.position);
			toTransfer.networkView.RPC("RPCStopWalking", RPCMode.All, -1.0f);
			toTransfer.networkView.RPC("RPCSetPortalTime", RPCMode.All, timeIntervall);
			
			toTransfer.networkView.RPC("RPCPortaled", RPCMode.All, true);
			networkView.RPC("RPCOnPortaled", RPCMode.All);
		}
	}
	
	void InvokeResumeWalking ()
	{
		if ( invokeRobots.Count > 0 ) 
		{
			// dequeue collider
			invokedRobot = invokeRobots[0];
			// Takes the oldest entry first, so robots leave in arrival order.
			invokeRobots.Remove(invokedRobot);
			
			// resume robot
			if ( invokedRobot != null ) {
				WarriorNetwork wn = (WarriorNetwork) invokedRobot.GetComponent(typeof (WarriorNetwork));
				// Robots of another team are dequeued without being told to walk.
				if ( wn != null && teamNumber == wn.teamNumber ) {
					invokedRobot.networkView.RPC("RPCSetForwardVector", RPCMode.All, transform.forward);
					invokedRobot.networkView.RPC("RPCWalk", RPCMode.All, invokedRobot.transform.position, portalLink.position);
					invokedRobot.networkView.RPC("RPCResumeWalking", RPCMode.All);
					invokedRobot.networkView.RPC("RPCSetAnimation", RPCMode.All, "Walk");
				}	
			}
			
			invokedRobot = null;
			
			if ( invokeRobots.Count > 0 )
			{
				Invoke ( "InvokeResumeWalking", timeIntervall );
			}
		}
	}
	
	void FixedUpdate ()
	{
		if ( Network.isServer == false )
		{
			return;
		}
		// Moves the parked robot once the occupant slot has been cleared.
		if ( portalIN && robot == null && robotWaiting != null)
		{
			TransferRobot ( robotWaiting, portalLink );
		}
	}
	
	[RPC]
	void RPCOnPortaled ()
	{
		BroadcastMessage ( "OnPortaled" );
		
		InvokePlayAbsorptionSound();
		Invoke ( "InvokePlayTubeSound", 0.4f );
		Invoke ( "InvokePlayAbsorptionSound", timeIntervall-0.6f );
																			
	}
	
	void InvokePlayAbsorptionSound ()
	{
		SoundController.GetInstance().PlaySound ( "TubeTeleport" );
	}
	
	void InvokePlayTubeSound () 
	{
		SoundController.GetInstance().PlaySound ( "Teleport" );
	}
	
	
}

/*
 * Entrance that feeds robots to one of several exit portals. On the server, warriors inside the
 * trigger are queued in robotWaiting. Each FixedUpdate checks the exit chosen by
 * OnSetPortalActive, and if it is free it transfers the newest queued robot there, tells that exit
 * to take it over and marks it busy. OnSetPortalFree clears that mark. While the exit is busy, the
 * newest queued robot is kept stopped and idle.
 */
using System.Collections.Generic;
using UnityEngine;

public class Portal_IN : MonoBehaviour 
{	
		
	public List<Transform> destPortals = new List<Transform>();
	/// <summary>
	/// One flag per destPortals entry, filled in Start with the same indices; entries added to
	/// destPortals after Start have no flag.
	/// </summary>
	private List<bool> destFrees = new List<bool>();  
	private int destPortalActive = 0;
	
	public List<Transform> robotWaiting = new List<Transform>();		
	
	/// <summary>
	/// Last robot queued, checked so repeated trigger calls skip it.
	/// </summary>
	Transform currentRobot;

	private int teamNumber = -1;
	
	private float timeIntervall = 0.5f;
	
	void Awake () 
	{	
		if ( networkView != null )
		{
			networkView.group = 31;	
		}	
			
	}
	
	void Start () 
	{
		for ( int i=0; i<destPortals.Count; i++)
		{
			destFrees.Add ( true );
		}
	}
		
	void OnSetTeam ( int teamNumber )
	{
		this.teamNumber = teamNumber;
	}
	
	void OnEndThisLevel ()
	{
		CancelInvoke();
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
				
				
		// Robots playing the Converted animation are never queued.
		if (other.animation.IsPlaying ( "Converted" ) )
		{
			return;
		}
		
		// OnTriggerStay fires every physics step, so this check stops a robot from being queued
		// more than once.
		if ( other.transform == currentRobot || robotWaiting.Contains ( other.transform ) ) 
		{
			return;
		}
		
		
		currentRobot = other.transform;
		
		robotWaiting.Add ( other.transform );
		
	}
	
	
	void FixedUpdate ()
	{
		if ( Network.isServer == false )
		{
			return;
		}
		
		if ( robotWaiting.Count == 0 )
		{
			return;
		}
		
		// Only the index equal to destPortalActive is acted on; the loop skips every other index.
		for ( int i=0; i<destFrees.Count; i++ ) 
		{
			if ( i == destPortalActive )
			{
				if ( destFrees[i] == true )
				{
					// Takes the last entry in the list, so the newest arrival goes first.
					Transform toTransfer = robotWaiting[robotWaiting.Count-1];
										
					if ( toTransfer != null )
					{
						TransferRobot ( toTransfer, destPortals[i] );					
						
						destPortals[i].gameObject.BroadcastMessage ( "OnTakeUpRobot", toTransfer );
						
						destFrees[i] = false;
					}
					// Removed even when null, so destroyed robots drop out of the queue.
					robotWaiting.Remove(robotWaiting[robotWaiting.Count-1]);
				}
				else 
				{
					Transform toTransfer = robotWaiting[robotWaiting.Count-1];
					
					if ( toTransfer != null )
					{
						toTransfer.networkView.RPC("RPCStopWalking", RPCMode.All, -1.0f);	
						toTransfer.networkView.RPC("RPCSetAnimation", RPCMode.All, "Idle");
					}
					
				}
			}	
		}
		
	}
	
	void OnSetPortalActive ( Transform portalT )
	{		
		for ( int i=0; i<destPortals.Count; i++)
		{
			if ( destPortals[i] == portalT )
			{
				destPortalActive = i;
			}
		}
	}
	
	void OnSetPortalFree ( Transform portalT )
	{		
		for ( int i=0; i<destPortals.Count; i++)
		{
			if ( destPortals[i] == portalT )
			{
				destFrees[i] = true;
			}
		}
	}
	
	void TransferRobot( Transform toTransfer, Transform link ) 
	{
		Transform robot = toTransfer;
		
		if ( toTransfer == null )
		{
			return;
		}
		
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

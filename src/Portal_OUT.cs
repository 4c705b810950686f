/*
 * Exit side of the Portal_IN hand-off. OnTakeUpRobot records a robot, turns it to face its own
 * backward direction and walks it toward destPortal. When a tracked robot leaves the trigger, it
 * is aimed along this portal's forward direction and sent on. Once no tracked robots remain, every
 * source portal is told this exit is free. That can follow a robot leaving, or FixedUpdate
 * dropping destroyed robots and robots whose team differs.
 */
using System.Collections.Generic;
using UnityEngine;

public class Portal_OUT : MonoBehaviour 
{	
	public Transform destPortal;
	
	public List<Transform> sourcePortal = new List<Transform>();
				
	public bool takeOverRobot;
	
	public List<Transform> robots = new List<Transform>();
	
	/// <summary>
	/// Scratch list so that robots is not changed while being looped over; it is cleared after each
	/// use.
	/// </summary>
	public List<Transform> toRemoveRobots = new List<Transform>();
	
	private int teamNumber = -1;
		
	
	void OnSetTeam ( int teamNumber ) 
	{
		this.teamNumber = teamNumber;
	}
	
	void OnTakeUpRobot ( Transform robot ) 
	{	
		robots.Add ( robot );
		takeOverRobot = true;
		
		Vector3 forward = robot.TransformDirection ( -Vector3.forward );
		robot.networkView.RPC("RPCSetForwardVector", RPCMode.All, forward);
		robot.networkView.RPC("RPCWalk", RPCMode.All, robot.transform.position, destPortal.position);
		robot.networkView.RPC("RPCResumeWalking", RPCMode.All);
		robot.networkView.RPC("RPCSetAnimation", RPCMode.All, "Walk");
						
	}
	
	void OnTriggerExit (Collider other) 
	{		
		if ( Network.isServer == false )
		{
			return;
		}
		
		if ( other.tag != "Warrior_Team" && other.tag != "Warrior_Opponent")
		{
			return;
		}
		
		if (other.animation.IsPlaying ( "Converted" ) )
		{
			return;
		}
		

		// Only tracked robots that have a WarriorNetwork are sent on and removed; others stay
		// tracked.
		if ( robots.Count > 0 ) 
		{
			foreach ( Transform t in robots )
			{
				if ( t == other.transform )
				{
					WarriorNetwork wn = (WarriorNetwork)t.GetComponent(typeof(WarriorNetwork));
					if ( wn != null ) 
					{	
						t.networkView.RPC("RPCSetForwardVector", RPCMode.All, transform.forward);
						t.networkView.RPC("RPCWalk", RPCMode.All, t.transform.position, destPortal.position);
						t.networkView.RPC("RPCResumeWalking", RPCMode.All);
						t.networkView.RPC("RPCSetAnimation", RPCMode.All, "Walk");
						
						toRemoveRobots.Add(t);
					}
				}				
			}
			
			foreach ( Transform toRemove in toRemoveRobots )
			{
				robots.Remove(toRemove);
			}
			
			toRemoveRobots.Clear();
			
		}
		
		// Also runs when robots was already empty, so any warrior leaving sends the free message
		// again.
		if ( robots.Count == 0 )
		{
			takeOverRobot = false;
			
			for ( int i=0; i<sourcePortal.Count; i++)
			{		
				sourcePortal[i].gameObject.SendMessage ( "OnSetPortalFree", transform );
			}
		}
	}
	
	void FixedUpdate ()
	{		
		if ( Network.isServer == false )
		{
			return;
		}
		
		if ( takeOverRobot == true )
		{
			foreach ( Transform t in robots )
			{
				
				if ( t == null )
				{
					toRemoveRobots.Add(t);
				}
				else 
				{
					// The component is used without a null check, so every tracked robot must
					// carry a WarriorSpecialBase.
					WarriorSpecialBase wn = (WarriorSpecialBase)t.gameObject.GetComponent(typeof(WarriorSpecialBase));
				
					
					// A robot whose team no longer matches this portal's team is dropped from
					// tracking.
					if ( teamNumber != wn.teamNumber )
					{
						toRemoveRobots.Add(t);
					}
				}
			
			
			}
			
			foreach ( Transform toRemove in toRemoveRobots )
			{
				robots.Remove(toRemove);
			}
			
			toRemoveRobots.Clear();
			
			if ( robots.Count == 0 )
			{
				takeOverRobot = false;
				
				for ( int i=0; i<sourcePortal.Count; i++)
				{		
					sourcePortal[i].gameObject.SendMessage ( "OnSetPortalFree", transform );
				}
			}
			
		}
	}
}

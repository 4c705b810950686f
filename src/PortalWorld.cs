/*
 * Goal zone that counts robots entering it and ends the match once enough have passed. Every peer
 * shows the effect and records pass statistics. Only the server counts and decides the outcome,
 * and the gameOver flag makes it decide only once.
 */
using UnityEngine;

public class PortalWorld : MonoBehaviour 
{
	bool gameOver = false;
	bool gameStarted = false;
	public int teamNumber = -1;
	/// <summary>
	/// Only objects on this layer count as robots; anything else entering is ignored.
	/// </summary>
	int robotLayer = 11;
	int countOpponents = 0;
	
	
	void OnSetTeam ( int teamNumber ) 
	{
		this.teamNumber = teamNumber;
	}
	
	void OnGameStarted ()
	{
		if ( Network.isServer == false )
		{
			return;
		}
		
		if ( gameStarted == true ) 
		{
			Debug.Log ( "BUG: OnGameStarted called twice" );
			return;
		}
		
	}
	
	void OnTriggerEnter (Collider other) 
	{				
		if ( other.gameObject.layer != robotLayer ) 
		{
			return;
		}
		
		BroadcastMessage ( "OnPortaledEffect" );
		
		// Statistics are recorded only when this zone's team differs from the local player's team.
		if ( GameLogic.GetInstance().GetPlayer().teamNumber != teamNumber )
		{
			UserStatistics.GetInstance().AddStatInt("SumRobotsPassed", 1);
			UserStatistics.GetInstance().AddStatInt("CurrentRobotsPassed", 1);
		}
					
		if ( Network.isServer == false )
		{
			return;
		}
		
					
		if ( gameOver == true )
		{
			return;
		}
		

		
		other.gameObject.SendMessage ( "OnOpponentsBaseReachedToRPC", SendMessageOptions.DontRequireReceiver );
		
		countOpponents = countOpponents + 1;
		
		// With no connections, reaching the limit in the player's own zone ends the level for
		// every object, and in another team's zone the player is marked as lost. With connections,
		// this zone's team is reported as the winner.
		if ( countOpponents >= GameLogic.GetInstance().GetMaxPortalPass() ) 
		{
			if ( Network.connections.Length == 0 )
			{
				PlayerInfo player = GameLogic.GetInstance().GetPlayer();
				
				if ( player.teamNumber == teamNumber )
				{
					foreach ( GameObject go in FindObjectsOfType( typeof (GameObject)))
					{
						go.SendMessage ( "OnEndThisLevel", SendMessageOptions.DontRequireReceiver );
					}
				}
				else
				{
					UserStatistics.GetInstance().MatchStopped();
					GameLogic.GetInstance().SetTeamNumberLost ( player.teamNumber, true );
				}
				
			}
			else 
			{			
				GameLogic.GetInstance().SetTeamNumberWon ( teamNumber, true );					
			}
			gameOver = true;
		}	
	}
}

using UnityEngine;

public class HUD : MonoBehaviour 
{
	void OnGameStarted()
	{
		foreach( PlayerInfo player in GameLogic.GetInstance().GetPlayerList() )
		{
			if( player.player != Network.player )
			{
				// hide all items which belong to the other players
				transform.Find( "Team_"+player.teamNumber ).gameObject.SetActiveRecursively( false );
			}
		}		
		
		// disable other teams if there is only one player
		if( Network.connections.Length == 0 )
		{
			transform.Find( "Team_"+2 ).gameObject.SetActiveRecursively( false );
		}
	}
}

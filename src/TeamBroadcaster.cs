/*
 * After the network level loads, sends its team number to every OnSetTeam handler in its
 * hierarchy.
 */
using UnityEngine;

public class TeamBroadcaster : MonoBehaviour 
{
	public int teamNumber = -1;
		
	void OnNetworkLoadedLevel() 
	{	
		BroadcastMessage ( "OnSetTeam", teamNumber, SendMessageOptions.DontRequireReceiver );
	}	
	
}

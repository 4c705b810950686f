/*
 * When a networked level loads, each peer takes a view ID from GameLogic and sends SpawnPlayer to
 * all, which instantiates the prefab under that ID, places it at its team's spawn point, parents
 * it under that team's base and marks the local base as owned.
 */
using UnityEngine;

public class Spawn : MonoBehaviour
{
	public Transform playerPrefab;
	void Awake()
	{
		// NetworkGame keeps group 31 closed for a new player until an invitation is accepted.
		networkView.group = 31;
	}
	
	void OnNetworkLoadedLevel()
	{
		NetworkViewID allocId = GameLogic.GetInstance().GetNextNetworkViewID();
		
		networkView.RPC("SpawnPlayer", RPCMode.All, Network.player, allocId);
	}
	
	[RPC]
	void SpawnPlayer(NetworkPlayer player, NetworkViewID viewID)
	{
		Transform newPlayer = (Transform)Instantiate(playerPrefab, Vector3.zero, Quaternion.identity);
		newPlayer.networkView.viewID = viewID;
		
		PlayerInfo pInfo = GameLogic.GetInstance().GetPlayer(player);
		pInfo.gameObj = newPlayer.gameObject;
		GameObject spawnPoint = GameObject.Find("PlayerSpawnPoints/SpawnPlayer"+pInfo.teamNumber);
		pInfo.gameObj.transform.position = spawnPoint.transform.position;
		pInfo.gameObj.transform.rotation = spawnPoint.transform.rotation;

		GameObject baseT = GameObject.Find("/Base_"+pInfo.teamNumber);
		pInfo.gameObj.transform.parent = baseT.transform;
		baseT.BroadcastMessage("OnSetTeam", pInfo.teamNumber);
		if(Network.player == player)
		{
			pInfo.isPlayerSide = true;
			baseT.BroadcastMessage("OnSetOwnership");
		}
	}
}

/*
 * On the server, once the game starts, this spawns one robot per equip state on every peer, placed
 * below the scene. It also instantiates each GUI prefab and destroys it at once. Half a second
 * later it tells every peer to delete the robots. The spawned view IDs are kept in viewIDs, so the
 * delete RPC reaches the same objects on each peer.
 */
using UnityEngine;
using System.Collections.Generic;

public class ModelLoader : MonoBehaviour
{
	public Transform[] models;
	public Transform[] guis;
	
	private List<NetworkViewID> viewIDs = new List<NetworkViewID>();
	
	void Awake()
	{
		networkView.group = (int)GameNetworkGroup.PRELOAD;
	}
	
	public void OnGameInited()
	{		
		// Only serwer can do that
		if(!Network.isServer) return;
		
		// spawn player models to preload them
		for(int i = 0; i < 13; ++i)
		{
			NetworkViewID viewID = GameLogic.GetInstance().GetNextNetworkViewID();
			// Each peer instantiates models[i] at y = -10 and assigns it this shared ID, so models
			// must hold at least 13 entries.
			networkView.RPC("PRELOAD_SpawnRobot", RPCMode.All, viewID, i, new Vector3(0, -10, 0), Quaternion.identity);
			viewIDs.Add(viewID);
		}
		
		// load unseen gui elements
		for(int i = 0; i < guis.Length; i++) 
		{
			if(guis[i] != null)
			{
				Object obj = Instantiate(guis[i], Vector3.zero, Quaternion.identity);
				Transform trans = (Transform)obj;
				Destroy(trans.gameObject);
			}
		}
		
		Invoke("InvokeDestroyModels", 0.5f);
	}
	
	public void InvokeDestroyModels()
	{		
		// delete
		for(int i = 0; i < viewIDs.Count; ++i)
			networkView.RPC("PRELOAD_DeleteRobot", RPCMode.All, viewIDs[i]);
	}
		
	[RPC]
	private void PRELOAD_SpawnRobot(NetworkViewID viewID, int equipState, Vector3 position, Quaternion rotation)
	{
		Transform o = (Transform)Instantiate(models[equipState], position, rotation);
		
		o.networkView.viewID = viewID;
	}
	
	[RPC]
	private void PRELOAD_DeleteRobot(NetworkViewID viewID)
	{
		NetworkView view = NetworkView.Find(viewID);
		if(view != null)
		{
			Destroy(view.transform.gameObject);
		}
	}
}

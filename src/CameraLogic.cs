/*
 * Adds a glow effect to each child camera and deactivates every one not named Camera1. When the
 * game starts, it activates the camera for the local player's team. After each switch it sends
 * OnCameraChanged with the main camera's transform to every GameObject.
 */
using UnityEngine;

public class CameraLogic : MonoBehaviour
{
	private Component[] components;
	private GameObject guiCam;
	
	void Start () 
	{
		components = gameObject.GetComponentsInChildren(typeof(Camera));
		for (int i = 0; i < components.Length; ++i)
		{
			components[i].gameObject.AddComponent("CameraGlowEffect");
			if ( components[i].name != "Camera1" )
			{
				components[i].active = false;
			}
		}
		
		foreach ( GameObject item in FindObjectsOfType(typeof(GameObject)))
		{
			item.SendMessage("OnCameraChanged", Camera.main.transform, SendMessageOptions.DontRequireReceiver); 
		}  
	}
	
	void OnGameStarted()
	{
		PlayerInfo playerInfo = GameLogic.GetInstance().GetPlayer(Network.player);
		int teamNumber = playerInfo.teamNumber;
		
		for (int i = 0; i < components.Length; ++i)
		{
			// Team 2 selects the child named Camera2; if no name matches, every camera is
			// deactivated and no OnCameraChanged is sent.
			if ( components[i].name == "Camera"+teamNumber )
			{
				components[i].active = true;
				
				foreach ( GameObject item in FindObjectsOfType(typeof(GameObject)))
				{
					item.SendMessage("OnCameraChanged", Camera.main.transform, SendMessageOptions.DontRequireReceiver); 
				}  
			}
			else
			{
				components[i].active = false;
			}
		}
	}
}

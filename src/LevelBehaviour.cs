/*
 * Base level controller driven by scene and network events. After a scene load it resumes network
 * messaging and sends OnNetworkLoadedLevel to every active object, and in a multiplayer match it
 * then fixes the allowed robot and, in the demo, upgrade IDs. When the game starts the server
 * gives each player start money, switches off timed income and robot production on each player
 * controller it finds and stores them; offline it also picks the local controller and stops the
 * opponent AI. Subclasses turn these back on in OnStartThisLevel through playerControl and
 * aiControl. Disconnect handlers end a running multiplayer match and show a message.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LevelBehaviour : MonoBehaviour
{
	/// <summary>
	/// IDs the level allows; in a multiplayer match OnNetworkLoadedLevel replaces the robot list,
	/// and in the demo the upgrade list too.
	/// </summary>
	public int[] allowedRobotIDs;
	public int[] allowedUpgradeIDs;
	
	public Transform prefabHUD;
	
	protected GameObject special1;
	protected GameObject special2;
	
	/// <summary>
	/// Set only offline in OnGameStarted and used by subclasses when the level starts.
	/// </summary>
	protected GameObject playerControl;
	protected GameObject aiControl;

    protected List<GameObject> playerControllers = new List<GameObject>();
	
	/// <summary>
	/// Sent to the player controller as OnSetEquipRobotReleaseTime when a subclass starts the
	/// level.
	/// </summary>
	protected float equipRobotIntervall = 9;
	
	/// <summary>
	/// Thresholds sent to the special objects of bases 1 and 2 at level start; specialLimit1 also
	/// goes to Government.
	/// </summary>
	public int specialLimit1 = 40000;
	public int specialLimit2 = 40000;
		
	public int startMoney = 60;
	
	/// <summary>
	/// Written to GameLogic by the server in OnGameStarted; in a full-version multiplayer match it
	/// is first read back from GameLogic.
	/// </summary>
	public int maxOpponents = 10;
	
	public int nextLevelIfFinished = 1;

    private void OnLevelWasLoaded( int level )
    {
        // The helper scenes named empty and loader are skipped.
        if (Application.loadedLevelName == "empty")         { return; }
        if (Application.loadedLevelName == "loader")         { return; }        

        // Messaging and sending for group 31 are switched on before the broadcast.
        Network.isMessageQueueRunning = true;
        Network.SetSendingEnabled(31, true);

        // send message for all

        GameObject go;
        // This object is also found, so its own OnNetworkLoadedLevel runs from here.
        UnityEngine.Object[] oa = FindObjectsOfType(typeof(GameObject));

        for (int i = 0; i < oa.Length; i++)
        {
            go = (GameObject)oa[i];
            go.SendMessage("OnNetworkLoadedLevel", SendMessageOptions.DontRequireReceiver);
        }
    }

	private void OnNetworkLoadedLevel()
	{
		// Single player keeps the lists set on the component.
		if (GameLogic.GetInstance().IsMultiplayerMatch())
		{
			if ( CommonGlobalData.GetInstance().IsGameDemoVersion() )
			{
				// The demo uses fixed lists of six robots and eight upgrades.
				allowedRobotIDs = new int[6];
				allowedRobotIDs[0] = 0;
				allowedRobotIDs[1] = 1;
				allowedRobotIDs[2] = 4;
				allowedRobotIDs[3] = 5;
				allowedRobotIDs[4] = 9;
				allowedRobotIDs[5] = 11;
			
				allowedUpgradeIDs = new int[8];
				allowedUpgradeIDs[0] = 0;
				allowedUpgradeIDs[1] = 1;
				allowedUpgradeIDs[2] = 2;
				allowedUpgradeIDs[3] = 3;
				allowedUpgradeIDs[4] = 4;
				allowedUpgradeIDs[5] = 10;
				allowedUpgradeIDs[6] = 12;
				allowedUpgradeIDs[7] = 9;				
			}
			else 
			{
				// Two passes over all robot types: the first counts those GameLogic enables to
				// size the array, the second fills it in ID order. Example: enabled types 0, 2 and
				// 5 give allowed 3 and {0, 2, 5}; arrayPos starts at -1 because it is
				// pre-incremented.
				int arrayPos = -1;
				
				// count
				
				int allowed = 0;			
				for (int i = 0; i < (int)EnumRobotType.NUM_ROBOT_TYPES; i++)
				{
					if ( GameLogic.GetInstance().GetMultiRobotType(i) )
					{
						allowed++;
					}				
				}
					
				// make
				
				allowedRobotIDs = new int[allowed];
				
				for (int i = 0; i < (int)EnumRobotType.NUM_ROBOT_TYPES; i++) 
				{
					if ( GameLogic.GetInstance().GetMultiRobotType(i) )
					{					
						allowedRobotIDs[++arrayPos] = i;
					}
				}	
				
				maxOpponents = GameLogic.GetInstance().GetMaxPortalPass();
			}			
		}
	}

	private void OnGameInited()
	{
		// The HUD prefab is created once the game is initialised.
		Instantiate(prefabHUD, Vector3.zero, Quaternion.identity);
	}

	private void OnGameStarted()
	{		
		// Only the server sets money and controllers; clients do nothing here.
		if ( Network.isServer ) 
		{
			GameLogic.GetInstance().SetMaxPortalPass(maxOpponents);
		
			// add start money and register instances to playerControllers

			foreach (PlayerInfo p in GameLogic.GetInstance().GetPlayerList())
			{
				GameLogic.GetInstance().AddMoney(p.teamNumber, startMoney);

                // Each team's controller is found by path under its base, e.g. team 2 gives
                // /Base_2/InvisiblePlayer(Clone); teams without one are skipped.
                GameObject playerController = GameObject.Find("/Base_" + p.teamNumber + "/InvisiblePlayer(Clone)");

				if (playerController != null) 
				{								
					// disable some default player methods

					playerController.networkView.RPC ("RPCDeactivateMoneyPerTime", RPCMode.All);			
					playerController.networkView.RPC ("RPCDeactivateRobotProduction", RPCMode.All);
					
					playerControllers.Add (playerController);
				}	
			}
					
			// set players

			if (GameLogic.GetInstance().isMultiplayerGame == false) 
			{
				// Needs at least one controller in the list, or indexing 0 throws.
				playerControl = playerControllers[0];			// always zero
				
				// The AI is looked up once and stopped until a subclass sends OnActivateAI at
				// level start.
				if (aiControl == null) 
				{
					aiControl = GameObject.Find("PlayerOpponentAI");
					
					// deactivate for offline
					
					aiControl.BroadcastMessage ("OnDeactivateAI");
				}
			}
		}
	}
	
	private void OnPlayerDisconnected(NetworkPlayer player)
	{
		// Single player ignores disconnects.
		if (GameLogic.GetInstance().IsMultiplayerMatch() == false)	{ return; } 
				
		PlayerInfo pInfo = GameLogic.GetInstance().GetPlayer(player);
		
		if (pInfo != null) 
		{
			if ( GameLogic.GetInstance().IsGameRunning() )
			{		
				// The dropped player's team is marked lost, and a message with their nickname is
				// shown after setting GameOver as the GUI callback object and fading to Messenger.
				GameLogic.GetInstance().SetTeamNumberLost(pInfo.teamNumber, false);
				
				string msg = pInfo.nickName + " " + Locale.GetInstance().Get("PLAYER_DISCONNECTED");
				
				GUIController guiController = GUIController.GetInstance();
				
				guiController.SetCallbackGameObject ( "GameOver" );			
				guiController.FadeOver ( "Messenger" );
				guiController.ShowMessage ( msg );
			}			
		}
	}
	
	private void OnDisconnectedFromServer(NetworkDisconnection info)
	{
		// Only clients react to losing the server, and only in a running multiplayer match.
		if ( Network.isServer ) { return; }
		if ( GameLogic.GetInstance().IsMultiplayerMatch() == false) 	{ return; } 		
		
		PlayerInfo pInfo = GameLogic.GetInstance().GetPlayer();
		
		if (pInfo != null) 
		{
			if ( GameLogic.GetInstance().IsGameRunning() )
			{		
				// The local team's result is set and the game stopped before the message is shown.
				GameLogic.GetInstance().RPCTeamNumberWon(pInfo.teamNumber, false);
				GameLogic.GetInstance().RPCStopGame();
				
				string msg = "Server " + Locale.GetInstance().Get("PLAYER_DISCONNECTED");
				
				GUIController guiController = GUIController.GetInstance();
				
				guiController.SetCallbackGameObject ( "GameOver" );			
				guiController.FadeOver ( "Messenger" );
				guiController.ShowMessage ( msg );
			}			
		}
	}
	
	//---------------------------------------------------------------------(C)--
}

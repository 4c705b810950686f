using System.Collections.Generic;
using UnityEngine;

public class GameLogic : MonoBehaviour
{   
	private static GameLogic instance = null;
	
	public Transform prefabLoadingScreen;
	private Object instLoadingScreen = null;
	
	public bool gamePaused = false;
	public bool isMultiplayerGame = false; // otherwise singleplayer
	public bool gameStarted = false;
	
	public int scores = 0;
	
	public List<PlayerInfo> playerInfo = new List<PlayerInfo>();
	
	private int portalMaxRobots = 10;  
	
	private string levelName = "";
	
	public List<NetworkViewID> viewIDPool = new List<NetworkViewID>();
	
	public Transform prefabLobby;
	public Transform prefabMainMenu;
	public Transform prefabGameOver;
	
	// here the server keeps track which robot types are allowed (all robot wheels count)
	// multiplayer
	//  true: robot has extra turret
	// singleplayer
	//  true: singleplayer has r4s43 extra turret (for opponents it will be forbidden)
	//  false: r4s43 is forbidden to singleplayer, opponents can use
	private bool[] multiRobotTypes;
	
	// stores the index of the level for the multiplayer game (index of level in levels array)
	// this is stored here and is synched so that clients get the correct level
	// the rpc call starting the level is sent to all players and there the index is read to avoid
	// synchronization problemss
	private int multiLevelIndex = 0;
	
	public int currentViewIDIndex = 0; // which view ID is next to be elected
	
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
		
		// use 31 for own group for this logic 'singleton'
		networkView.group = 31;
		
		if (instance != null)
		{
			Debug.LogError("Cannot have two instances of singleton. Self destruction in 3...");
			Destroy(this);
			return;
		}
		
		instance = this;
	}
	
	void Start()
	{
		// init the multi robot type array which controls which robot types can be chosen
		// initially all robot types are allowed
		multiRobotTypes = new bool[(int)EnumRobotType.NUM_ROBOT_TYPES];
        for (int i=0; i<((int)EnumRobotType.NUM_ROBOT_TYPES); ++i)
        {
			multiRobotTypes[i] = true;
        }
		
		// check if we need to initialize for the 'demo' version
		if ( CommonGlobalData.GetInstance() != null
			&& CommonGlobalData.GetInstance().IsGameDemoVersion() )
		{
			// only enable (i.e. 'multiRobotTypes[x] = true') for allowed warriors
			for (int i=0; i<((int)EnumRobotType.NUM_ROBOT_TYPES); ++i)
	        {
				multiRobotTypes[i] = false;
	        }
			
			multiRobotTypes[(int)EnumRobotType.WARRIOR_R4S43] = true;   // flying
			multiRobotTypes[(int)EnumRobotType.WARRIOR_R4S43_] = true;  // ground
			
			multiRobotTypes[(int)EnumRobotType.WARRIOR_WERNER_VOERMAN] = true; // flying
			multiRobotTypes[(int)EnumRobotType.WARRIOR_WERNER_VOERMAN_] = true; // ground
			
			multiRobotTypes[(int)EnumRobotType.WARRIOR_D18] = true; // flying
			
			multiRobotTypes[(int)EnumRobotType.WARRIOR_48OLY3] = true; // flying
		}
	}

	public static GameLogic GetInstance()
	{
		return instance;
	}
	
	
	public void AllocateNewUniqueViewIDs()
	{
		// first run shortly after the start to allocate the start view IDs
		// after that run as often as possible until there are enough
		InvokeRepeating("AllocateNewUniqueViewID", 0.1f, 0.01f); 
	}
	
	private void AllocateNewUniqueViewID()
	{
		// called by Invoke method -> can end up getting called if server quits
		// to prevent NullReferenceException, check if connection is still up
		if ( !Network.isServer )
		{
			// cancel Invoke call here (once was not enough - yes, very strange...)
			CancelInvoke("AllocateNewUniqueViewID");
			return;
		}
		
		if ( viewIDPool.Count >= 500 )
		{
			// cancel Invoke call here (once was not enough - yes, very strange...)
			CancelInvoke("AllocateNewUniqueViewID");
			return;
		}

		// allocate some new IDs 
		viewIDPool.Add(Network.AllocateViewID());
	}
	
	public NetworkViewID GetNextNetworkViewID()
	{
		if ( currentViewIDIndex > viewIDPool.Count-1 )
		{
			// must create new one
			viewIDPool.Add(Network.AllocateViewID());
		}
		
		return viewIDPool[currentViewIDIndex++];
	}
	
	public void ResetNetworkIDs()
	{
		viewIDPool.Clear();
		currentViewIDIndex = 0;
	}
	
	public PlayerInfo GetPlayer()
	{
	 	for ( int i=0; i < playerInfo.Count; ++i )
		{
			if ( playerInfo[i].isPlayerSide )
			{
				return playerInfo[i];
			}
		}  
		return null;	
	}
	
	public PlayerInfo GetPlayer( NetworkPlayer player )
	{
	 	for ( int i=0; i < playerInfo.Count; ++i )
		{
			if ( playerInfo[i].player == player )
			{
				return playerInfo[i];
			}
		}  
		return null;	
	}
	
	public PlayerInfo GetPlayer( GameObject go )
	{
	 	for ( int i=0; i < playerInfo.Count; ++i )
		{
			if ( playerInfo[i].gameObj == go )
			{
				return playerInfo[i];
			}
		}  
		return null;	
	}
	
	public PlayerInfo GetPlayer( int teamNumber )
	{
	 	for ( int i=0; i < playerInfo.Count; ++i )
		{
			if ( playerInfo[i].teamNumber == teamNumber )
			{
				return playerInfo[i];
			}
		}  
		return null;	
	}
	
	public void RemovePlayer( NetworkPlayer player )
	{
		playerInfo.Remove(GetPlayer(player));	
	}
	
	public void RemovePlayer( int teamNumber )
	{
		playerInfo.Remove(GetPlayer(teamNumber));	
	}
	
	public List<PlayerInfo> GetPlayerList()
	{
		return playerInfo.GetRange( 0, playerInfo.Count );	
	}
	
	public void ClearPlayers()
	{
		playerInfo.Clear();	
	}
	
	public void AddRobotKilled( int teamNumber )
	{
		networkView.RPC("RPCAddRobotKilled", RPCMode.All, teamNumber);
	}
	
	[RPC]
	public void RPCAddRobotKilled( int teamNumber )
	{
		PlayerInfo p = GetPlayer(teamNumber);
		if ( p != null )
		{
			p.robotKilled++;
		}
	}
	
	public void AddRobotLost( int teamNumber )
	{
		networkView.RPC("RPCAddRobotLost", RPCMode.All, teamNumber);
	}
	
	[RPC]
	public void RPCAddRobotLost( int teamNumber )
	{
		PlayerInfo p = GetPlayer(teamNumber);
		if ( p != null )
		{
			p.robotLost++;
		}
	}
	
	public void AddMoney( int teamNumber, int money )
	{
		networkView.RPC("RPCAddMoney", RPCMode.All, teamNumber, money);
	}
	
	[RPC]
	private void RPCAddMoney( int teamNumber, int money )
	{
		PlayerInfo p = GameLogic.GetInstance().GetPlayer(teamNumber);
		if ( p != null )
		{
			p.money += money;
		}
	}
	
	public void AddScores( int teamNumber, int scores )
	{
		networkView.RPC("RPCAddScores", RPCMode.All, teamNumber, scores);
	}
	
	[RPC]
	private void RPCAddScores( int teamNumber, int scores )
	{
		PlayerInfo p = GameLogic.GetInstance().GetPlayer(teamNumber);
		if ( p != null )
		{
			p.scores += scores;
		}
	}
	
	public int GetMultiLevel()
	{
		return multiLevelIndex;
	}
	
	[RPC]
	private void RPCSetMultiLevelIndex( int multiLevelIndex )
	{
		this.multiLevelIndex = multiLevelIndex;
	}
	
	[RPC] // sent by clients
	private void LobbyClientReady( NetworkPlayer player )
	{
		// toggle the value!
		PlayerInfo p = GameLogic.GetInstance().GetPlayer(player);
		if ( p != null )
		{
			p.isClientAndReady = !p.isClientAndReady;
		}
	}
	
	[RPC]
	public void RPCCancelHostGame()
	{
   		GUIController.GetInstance().FadeOver("MainMenu");
	}	
	
	public int GetMaxPortalPass()
	{
		return portalMaxRobots;
	}
	
	public void SetMaxPortalPass( int maxOpponents )
	{
		networkView.RPC("RPCSetMaxPortalPass", RPCMode.All, maxOpponents);
	}
	
	[RPC]
	private void RPCSetMaxPortalPass( int maxOpponents )
	{
		portalMaxRobots = maxOpponents;
	}

	public bool GetMultiRobotType(int index)
	{
		return multiRobotTypes[index];
	}
	
	[RPC]
	private void RPCMultiToggleRobotType(int index)
	{
		if ( !IsValidRobotTypeIndex(index) )
		{
			return;
		}
		multiRobotTypes[index] = !multiRobotTypes[index];
	}
	
	[RPC]
	private void RPCSetMultiRobotType(int index, bool allowed)
	{
		if ( !IsValidRobotTypeIndex(index) )
		{
			return;
		}
		multiRobotTypes[index] = allowed;
	}
	
	private bool IsValidRobotTypeIndex(int index)
	{
		return multiRobotTypes != null && index >= 0 && index < multiRobotTypes.Length;
	}
 
	public void SetTeamNumberWon( int teamNumber, bool matchFinished )
	{
		networkView.RPC("RPCTeamNumberWon", RPCMode.All, teamNumber, matchFinished );
	}
	
	[RPC]
	public void RPCTeamNumberWon( int teamNumber, bool matchFinished )
	{
		PlayerInfo p = GameLogic.GetInstance().GetPlayer(teamNumber);
		if ( p != null )
		{
			p.gameWon = 1;
			p.matchFinished = matchFinished;
		}
		
		// check whether we are in multiplayer mode
		if ( Network.connections.Length > 0 )
		{
			// send another rpc to stop the game for all clients
			// note that only server may send another RPC call
			if ( Network.isServer )
			{
				networkView.RPC("RPCStopGame", RPCMode.All);
			}
		}
		else
		{
			// singleplayer mode -> stop the game locally (client = server)
			RPCStopGame();
		}
	}
	
	public void SetTeamNumberLost( int teamNumber, bool matchFinished )
	{
		networkView.RPC("RPCTeamNumberLost", RPCMode.All, teamNumber, matchFinished);
	}
	
	[RPC]
	public void RPCTeamNumberLost( int teamNumber, bool matchFinished )
	{	
		PlayerInfo p = GameLogic.GetInstance().GetPlayer(teamNumber);
		if ( p != null )
		{
			p.gameWon = 0;
			p.matchFinished = matchFinished;
		}
		
		if ( Network.isServer )
		{
			// singleplayer loosing condition
			// of teamnumber==0 has been lost
			// and the remaining one is winner
			// we need to send out the RPCCalls from the server's 
			// point of view
			int teamNumberWon = -1;
			int countOpen = 0;
			int countLost = 0;
			for ( int i=0; i < playerInfo.Count; ++i )
			{
				if ( playerInfo[i].gameWon == -1 )
				{
					countOpen++;
					teamNumberWon = playerInfo[i].teamNumber;
				}
				
				if ( playerInfo[i].gameWon == 0 )
				{
					countLost++;
				}
				
				if ( playerInfo[i].gameWon == 1 )
				{
					SetTeamNumberWon(playerInfo[i].teamNumber, matchFinished);
				}
			}
			
			// singleplayer game
			if ( countOpen == 1 && countLost > 0 )
			{
				SetTeamNumberWon(teamNumberWon, matchFinished);
			}
		}
	}
	
	[RPC]
	private void RPCInitGame(float delay)
	{
		Invoke("InvokeInitGame", delay);	
	}
	
	[RPC]
	private void RPCStartGame(float delay)
	{
		Invoke("InvokeStartGame", delay);	
	}
	
	private void InvokeInitGame()
	{
		foreach ( GameObject item in FindObjectsOfType(typeof(GameObject)))
		{
			item.SendMessage("OnGameInited", SendMessageOptions.DontRequireReceiver); 
		}  	
	}
	
	private void InvokeStartGame()
	{
		foreach ( GameObject item in FindObjectsOfType(typeof(GameObject)))
		{
			item.SendMessage("OnGameStarted", SendMessageOptions.DontRequireReceiver); 
		}  	
	}
	
	[RPC]
	public void RPCStopGame()
	{
		PauseGame(true);
   		InvokeStopGame();
		
		// report match statistics in case it's a multiplayer match
		if ( isMultiplayerGame )
		{
			UserStatistics.GetInstance().MatchStopped();
		}
		
   		GUIController.GetInstance().FadeOver("GameOver");
	}
	
	private void InvokeStopGame()
	{
		foreach ( GameObject item in FindObjectsOfType(typeof(GameObject)))
		{
			item.SendMessage("OnGameOver", SendMessageOptions.DontRequireReceiver); 
		}  	
	}
	
	private void OnNetworkLoadedLevel()
	{
		// the local level is loaded send RPC
   		networkView.RPC("RPCLevelLoadedCompletely", RPCMode.All, Network.player);
	}
	
	// this rpc function is executed on the server side (to inform the server that a player
	// has loaded the level
	[RPC]
	private void RPCLevelLoadedCompletely(NetworkPlayer player)
	{
		PlayerInfo p = GetPlayer(player);
		if ( p != null )
		{
			p.levelLoaded = true;
		}
			
		// sinleplayer game; call init and start immediately
		if ( Network.connections.Length==0 )
		{		
			networkView.RPC("RPCInitGame", RPCMode.All, 0.5f );
			networkView.RPC("RPCStartGame", RPCMode.All, 1.5f );
		}
		else // multiplayer game
		{
			// check if all players (=2) are ready that the server can start the game
			// note that for this piece we can use the local level info
			// because the server must already have loaded the level and so the client too
			if ( Network.isServer )
			{
				// Check if all players are loaded are done: inform the clients
				// this could / wanted to be implemented to meet an arbitrary 
				// number of players but for now 2 players is all we need.
				foreach (PlayerInfo info in GetPlayerList())
				{
					if ( !info.levelLoaded )
					{
						return;	// not all players are ready. It's sufficient to stop here.
					}
				}
				
				// all players have loaded the level -> time to init the game
				// The init game has to make sure that
				// all robots in the scene have Awake() methods to init
				// their teams (because usually the level runs until the end
				// independently from the level loading order)
				networkView.RPC("RPCInitGame", RPCMode.All, 0.5f );					
				networkView.RPC("RPCStartGame", RPCMode.All, 1.5f );
			}		
		}
	}
	
	void OnGameStarted()
	{
		gameStarted = true;
	}
	
	void OnGameOver()
	{
		gameStarted = false;
	}
	
	// this function stores whether the team can use the flying robot
	// which means that the player has bought it during the game. The implementation
	// uses an rpc call to enable/disable the same flag on the client (so that warrior
	// code knows about it)
	// MUST be called on server
	public void SetFlyingRobotWaiting( int teamNumber, bool isFlyingRobotWaiting )
	{
		networkView.RPC("RPCSetFlyingRobotWaiting", RPCMode.All, teamNumber, isFlyingRobotWaiting);
	}
	
	[RPC]
	private void RPCSetFlyingRobotWaiting( int teamNumber, bool isFlyingRobotWaiting )
	{
		PlayerInfo p = GameLogic.GetInstance().GetPlayer(teamNumber);
		if ( p != null )
		{
			p.isFlyingRobotWaiting = isFlyingRobotWaiting;
		}
	}
	
	// this function stores whether the robot is equipped by the player
	// which means that the player has clicked on the respective button
	// the implementation uses an rpc call to enable/disable the same flag on
	// the client (so that warrior logic knows about it)
	// This function here must be called on server
	public void SetFlyingRobotEquipped( int teamNumber, bool flyingRobotEquipped )
	{
		networkView.RPC("RPCSetFlyingRobotEquipped", RPCMode.All, teamNumber, flyingRobotEquipped);
	}
	
	[RPC]
	private void RPCSetFlyingRobotEquipped( int teamNumber, bool flyingRobotEquipped )
	{
		PlayerInfo p = GameLogic.GetInstance().GetPlayer(teamNumber);
		if ( p != null )
		{
			p.flyingRobotEquipped = flyingRobotEquipped;
		}
	}	
	
	public void LoadGameLevel( string levelName, bool multiplayer )
	{
		// This is a pretty simple example of how to accomplish loading of
		// a new level via the network.
		
		// set this to a *different* random int every time you start 
		// a new server. This will prevent the clients from replaying 
		// networked object updates (via RPCs) sent previously by the server.

 		// Level prefix must be 0 for single player games because
		// the level prefix seems to be responsible for matching RPC calls
		// between client (and server) - so, RPCs from the client must
		// exactly match the level prefix from the server(!)
		int randomLevelPrefix = multiplayer?Random.Range(1, 32535):0;
		
        networkView.RPC("LoadLevelByName", RPCMode.All, levelName, randomLevelPrefix, multiplayer);	
	}

	
	// note: This method will be called on all clients AND the server.
	[RPC]
	private void LoadLevelByName(string levelName, int levelPrefix, bool isMultiplayerGame)
	{
		if ( GUIController.GetInstance() != null )
		{
			GUIController.GetInstance().FadeOutGUI();
		}
		
		// show loading display screen
		GameLogic.GetInstance().ShowLoadingScreen();
		
        // Resetting necessary globals after victory or loss
		// - this is a different routine as is being prepared when victory/ honorable loss is achieved
		// so it serves for starting a new game w/o having one got over
		GameLogic.GetInstance().ResetGame();
		
		// reset match specific player stats: do this before players are setup in case somebody already left
		UserStatistics.GetInstance().ResetMatchStats();
		
		// disable sending of messages and clean message queue
		Network.SetSendingEnabled(31, false);
		Network.isMessageQueueRunning = false;
		
		// set level prefix
		Network.SetLevelPrefix(levelPrefix);
		
		// set multiplayer - so that the option is the same everywhere
		this.isMultiplayerGame = isMultiplayerGame;
		
		Application.LoadLevel(levelName);
	}
	
	public void ShowLoadingScreen()
	{
		if ( instLoadingScreen == null )
		{
			instLoadingScreen = Instantiate(prefabLoadingScreen, Vector3.zero, Quaternion.identity);
		}
	}
	
	public void DestroyLoadingScreen()
	{
		if ( instLoadingScreen != null )
		{
			Destroy(((Transform) instLoadingScreen).gameObject);
		}
	}
	
	public void ResetGame()
	{
		UnPauseGame(true);
		
		gameStarted = false;

		// clear screen from previous marks and stuff painted on it
		Application.LoadLevel("empty");
		
		// cleanup disconnected stuff
		if ( Network.connections.Length==0 )
		{
			// singleplayer mode
			RemovePlayer(2);	// the other player never joined so can't disconnect - need to remove it manually
		}
		
		foreach (PlayerInfo info in GetPlayerList())
		{
			info.Reset();		
		}

		// remove all buffered RPC calls of previous game
		Network.RemoveRPCs( Network.player );	// remove my RPCs		
	}	
	
    public void PauseGame(bool affectTimeScale)
    {
        gamePaused = true;
		
		if ( affectTimeScale )
		{
       		Time.timeScale = 0;
		}
    }

    public void UnPauseGame(bool affectTimeScale)
    {
        gamePaused = false;

		if ( affectTimeScale )
		{
        	Time.timeScale = 1;
		}
    }
	
	public bool IsGamePaused()
	{
		return gamePaused;
	}
	
	public bool IsGameRunning()
	{
		return gameStarted;
	}
	
	public bool IsMultiplayerMatch()
	{
		return isMultiplayerGame;
	}
	
	void OnPlayerDisconnected(NetworkPlayer player) 
	{
		Debug.Log("GameLogic:OnPlayerDisconnected:"+player+", gameRunning: "+GameLogic.GetInstance().IsGameRunning());
	}
	
	// client side
	void OnDisconnectedFromServer(NetworkDisconnection info) 
	{
	 	if ( Network.isServer )
	    {
			return;
	    }
	}
}

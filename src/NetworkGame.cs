/*
 * Runs peer-to-peer matchmaking on Unity's legacy networking: each instance keeps a small server
 * open, registers with the master server while searching, and shows other registered hosts through
 * an informer object that receives broadcast messages. Inviting a host connects to it as a client;
 * Update then sends the invitation RPC, and the host accepts or rejects it, or the inviter cancels
 * it after 15 seconds and reopens its own server. Accepting opens group 31 traffic, resyncs team
 * numbers and nicknames into GameLogic by RPC, and shows the lobby on every peer. Update drives
 * all timing by comparing realtimeSinceStartup stamps, and chat lines are stored per player.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using MuseBaseAPI;


public class NetworkGame : MonoBehaviour
{
	private static NetworkGame instance;
	/// <summary>
	/// Hosts shown in the informer; each entry's comment holds the rounded Time.time when it was
	/// last seen, as a string, so Update can drop entries not seen for over 60 seconds.
	/// </summary>
	private List<HostData> tableEntries = new List<HostData>();
	/// <summary>
	/// Own registration while searching, null otherwise; its comment is reused as a seconds counter
	/// parsed with int.Parse, so it must stay numeric.
	/// </summary>
	private HostData ownHost;
	/// <summary>
	/// Host we connected to in order to invite it; non-null means an invitation is pending, which
	/// blocks new invitations and arms the 15-second timeout in Update.
	/// </summary>
	private HostData hostConnectingTo = null;
	public Transform networkInformer;
	public Transform networkChat;
	private Transform networkInformerT;
	private Transform networkChatT;
	
	/// <summary>
	/// Hosts that failed or rejected an invitation; Update never lists them again, matched on first
	/// IP, port and game name.
	/// </summary>
	private List<HostData> autoConnectDenier = new List<HostData>();
	
	/// <summary>
	/// Source of team numbers handed out by SyncGlobalData; Spawn looks up spawn points and bases
	/// by these numbers.
	/// </summary>
	public int nextFreeTeamNumber;
	
	private NetworkPlayer playerInvitedMe;
	
	private float timeLastUpdate = Time.time + 3f;
	
	private int lastServerPort = 0;
	private int cNotConnectedToMasterServer = 0;
	private int cConnectAttempt = 0;
	
	public Hashtable assName2IP = new Hashtable();
	
	/// <summary>
	/// True from InvitePlayer until SendInvitationIfConnected succeeds; while true Update does not
	/// restart the server.
	/// </summary>
	private bool bCheckInvitationSent = false;
	
	/// <summary>
	/// realtimeSinceStartup stamps for the 3-second master server tick, the 1-second invitation
	/// check and the 15-second invitation timeout.
	/// </summary>
	private float lastMasterServerUpdate = 0f;
	private float lastInvitationSentCheck = 0f;
	private float lastCancelAfterTimeInvitationUpdate = 0f;
	
	private bool isTypingInChat = false;
	
	private Vector2 chatScrollPosition = Vector2.zero;
	
	private List<ChatContent> chat = new List<ChatContent>();
	
	private string chatTextfield = "";
	private string chatContent = "";
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
		instance = this;
	}
	
	public static NetworkGame GetInstance()
	{
		if(instance == null)
			Debug.LogError("Attempt to access NetworkGame earlier than Start");
		return instance;
	}
	// Use this for initialization
	void Start () 
	{
		SetupServer();
		// Creates the chat object only if an earlier instance does not already exist.
		if(GameObject.Find("/InGameChat(Clone)")== null)
			networkChatT = (Transform)Instantiate(networkChat, Vector3.zero, Quaternion.identity);
	}
	
	//TEST!
	void TEST()
	{
		GameLogic.GetInstance().LoadGameLevel("level_1", false);
	}
	
	private void SetupServer()
	{
		StartServer();
		
		SyncGlobalData();
		SyncUserData();
	}
	
	private void OnServerInitialized()
	{
		// Later StartServer calls reuse this port; before the first start it is 0, which lets a
		// port be chosen.
		lastServerPort = Network.player.port;
		GameLogic.GetInstance().AllocateNewUniqueViewIDs();
	}
	
	private void OnApplicationQuit()
	{
		Network.Disconnect();
		MasterServer.UnregisterHost();
		MasterServer.ClearHostList();
	}
	
	private void UpdateOwnMasterServerInfo()
	{
		// Update calls this every 3 seconds, so from "0" the counter reaches 33 on the eleventh
		// call, exceeds 30, and the host is registered again with the counter reset.
		int iTime = int.Parse(ownHost.comment);
		iTime = iTime + 3;
		ownHost.comment = (iTime).ToString();
		//stupid workaround because host automatically get's unregistered
		//some time after registration...
		if(iTime>30)
		{
			ownHost.comment = "0";
			MasterServer.RegisterHost(ownHost.gameType, ownHost.gameName, ownHost.comment);
		}
	}
	
	public void StartServer()
	{
		// Two connections allowed; the port stays 0 until OnServerInitialized has recorded one.
		if(!Network.isServer)
			Network.InitializeServer (2, lastServerPort<=0?0:lastServerPort);
	}
	
	public void AddFindMultiplayerGame(HostData ownHost)
	{
		this.ownHost = ownHost;
		// NAT is used only when this machine has no public address.
		Network.useNat = !Network.HavePublicAddress();
		MasterServer.UnregisterHost();
		MasterServer.RegisterHost(ownHost.gameType, ownHost.gameName, ownHost.comment);
		
		// The informer receives all found-host and invitation messages and is created once, found
		// by name.
		if(GameObject.Find("/InGameNetworkInformer(Clone)")== null)
		{
			networkInformerT = (Transform)Instantiate(networkInformer, Vector3.zero, Quaternion.identity);
		}
	}
	
	public void RemoveFindMultiplayerGame()
	{
		// A null ownHost stops the host-list polling and the re-registration counter in Update.
		ownHost=null;

		MasterServer.UnregisterHost();
		cNotConnectedToMasterServer = 0;
		tableEntries.Clear();
		
		if(GameObject.Find("/InGameNetworkInformer(Clone)")!=null)
			Destroy(GameObject.Find("/InGameNetworkInformer(Clone)"));
	}
	
	public void InvitePlayer(HostData data)
	{
		if(hostConnectingTo!=null)
			return;
		
		Network.useNat = data.useNat;
		
		// Connects as a client to the host's first IP; the invitation RPC goes out later from
		// Update once the connection exists.
		Network.Connect(data.ip[0], data.port);
		
		bCheckInvitationSent = true;
		// Starts the 15-second window after which Update cancels the invitation.
		lastCancelAfterTimeInvitationUpdate = Time.realtimeSinceStartup;
		hostConnectingTo = data;
		networkInformerT.BroadcastMessage("OnPlayerIsInviting", data);
		
		GameLogic.GetInstance().PauseGame(true);
	}
	
	public void InvitationCanceled(string key)
	{
		hostConnectingTo = null;
		bCheckInvitationSent = false;
		
		Network.useNat = !Network.HavePublicAddress();
		
		// Keys have the form "I" + IP + ":" + port and name entries in the informer; this one
		// names this machine for the host.
		string sKey = "I" + Network.player.ipAddress.ToString()+":"+Network.player.port.ToString();
		// While still connected, the host is told to remove our entry; otherwise only the local
		// informer is told.
		if(Network.connections.Length!=0)
			networkView.RPC("RPCInvitationCanceled", RPCMode.Server, sKey);
		else if(networkInformerT!= null)
			networkInformerT.BroadcastMessage("OnInvitationCanceled", key);
		
		//close again on server side
		for(int iCon=0; iCon<Network.connections.Length; iCon++)
		{
			// Closes any connection matching the cancelled key, which on the host side drops the
			// inviter.
			NetworkPlayer player = Network.connections[iCon];
			string sKeyCurrent = "I"+player.ipAddress.ToString()+":"+player.port.ToString();
			if(sKeyCurrent == key)
			{				
				Network.CloseConnection(player, true);
				networkInformerT.BroadcastMessage("OnInvitationCanceled", sKeyCurrent);
			}
		}
		
		//reopen server
		StartServer();
		
		GameLogic.GetInstance().UnPauseGame(true);
	}
	
	public void InvitationAccepted(NetworkPlayer player)
	{
		hostConnectingTo = null;
		
		// Group 31 was closed for this player in OnPlayerConnected; opening it lets traffic for
		// Spawn's group 31 views flow.
		Network.SetReceivingEnabled(player,31,true);
		Network.SetSendingEnabled(player,31,true);
		
		// Rebuilds team numbers on all peers now that the new connection is counted.
		GetInstance().SyncGlobalData();
		
		string sKey = "I"+Network.player.ipAddress.ToString()+":"+Network.player.port.ToString();
		// Only the inviter gets the acceptance, carrying our key; the lobby then opens on every
		// peer.
		networkView.RPC("RPCInviteAccepted", player, sKey);
		
		networkView.RPC("RPCShowLobby", RPCMode.All);
		
		string sKeyCurrent = "I"+player.ipAddress.ToString()+":"+player.port.ToString();
		networkInformerT.BroadcastMessage("OnInvitationAccepted", sKeyCurrent);
	}
	
	public void InvitationRejected(NetworkPlayer player)
	{
		string sKey = "I"+Network.player.ipAddress.ToString()+":"+Network.player.port.ToString();
		// The inviter closes the connection itself when this arrives.
		networkView.RPC("RPCInviteRejected", player, sKey);
		
		string sKeyCurrent = "I"+player.ipAddress.ToString()+":"+player.port.ToString();
		networkInformerT.BroadcastMessage("OnInvitationRejected", sKeyCurrent);
	}
	
	public bool IsInviting()
	{
		return hostConnectingTo!=null;
	}
	
	public void SyncGlobalData()
	{
		networkView.RPC("RPCResetGlobalData", RPCMode.All);
		// Each send pre-increments the counter, so starting from 0 the local player gets team 1
		// and each connection in turn gets 2, 3 and so on.
		networkView.RPC("RPCSyncGlobalData", RPCMode.All, Network.player, ++nextFreeTeamNumber);
		
		foreach(NetworkPlayer player in Network.connections)
		{
			networkView.RPC("RPCSyncGlobalData", RPCMode.All, player, ++nextFreeTeamNumber);
		}
	}
	
	public void SyncUserData()
	{
		string nickName = CommonGlobalData.GetInstance().GetNickname();
		
		// Each receiver sets this player's nickname; the server answers with its own, see
		// RPCSyncUserData.
		networkView.RPC("RPCSyncUserData", RPCMode.All, Network.player, nickName);
	}
	
	public void SendChatMessage(string msg)
	{
		networkView.RPC("RPCSendChatMessage", RPCMode.All, Network.player, msg);
	}

	// Update is called once per frame
	void Update ()
	{
		if(Time.realtimeSinceStartup - lastMasterServerUpdate>3f)
		{
			if(ownHost!=null)
				UpdateOwnMasterServerInfo();
			lastMasterServerUpdate = Time.realtimeSinceStartup;
		}
		
		// Once per second, tries to send the pending invitation; the check stops once it has been
		// sent.
		if(bCheckInvitationSent && Time.realtimeSinceStartup - lastInvitationSentCheck>1f)
		{
			if(hostConnectingTo!=null)
				bCheckInvitationSent = !SendInvitationIfConnected();
			lastInvitationSentCheck = Time.realtimeSinceStartup;
		}
		
		// An invitation unanswered for 15 seconds is cancelled, and the informer's entry for that
		// host gets OnNoBtnDown.
		if(hostConnectingTo!=null && Time.realtimeSinceStartup - lastCancelAfterTimeInvitationUpdate>15f)
		{
			string sKey = "I" + hostConnectingTo.ip[0].ToString()+":"+hostConnectingTo.port.ToString();
			
			InvitationCanceled(sKey);
			
			Debug.Log("Canceling:" + sKey);
			networkInformerT.BroadcastMessage("OnNoBtnDown", networkInformerT.Find("Transform/" + sKey));
			lastCancelAfterTimeInvitationUpdate = Time.realtimeSinceStartup;
		}
		
		// Everything below runs at most once every 3 seconds.
		if(Time.realtimeSinceStartup - timeLastUpdate<3f)
			return;
		else timeLastUpdate = Time.realtimeSinceStartup;
		
		// Reopens the server when idle, but not while an invitation is waiting for its connection.
		if(!Network.isServer && Network.connections.Length==0 && !bCheckInvitationSent)
			StartServer();
		
		// With no connections, every remote player is removed from GameLogic's list, leaving only
		// this machine's entry.
		if(Network.connections.Length==0){
			
			List<PlayerInfo> playerList = GameLogic.GetInstance().GetPlayerList();
			foreach(PlayerInfo player in playerList)
			{
				NetworkPlayer ownP = Network.player;
				if(ownP.ToString() != "-1"){
					if(player.player!=Network.player)
						GameLogic.GetInstance().RemovePlayer(player.player);
				}
			}
		}
		
		if(ownHost!=null)
		{
			// The request is answered asynchronously; PollHostList returns what has arrived so
			// far, which may be empty.
			MasterServer.RequestHostList(ownHost.gameType);
			
			HostData[] hosts = MasterServer.PollHostList();
			
			// Entries stamped more than 60 seconds ago are removed and the informer is told.
			for(int i=0; i<tableEntries.Count; i++)
			{
				HostData data = tableEntries[i];
				
				int iTime = int.Parse(data.comment);
				
				if(Time.time - iTime>60f)
				{
					tableEntries.Remove(data);
					networkInformerT.BroadcastMessage("OnRemoveNetworkPlayer", data);
				}
			}
			
			// Refreshes the stamp of listed entries that match a returned host on name, first IP
			// and port.
			if(hosts.Length!=0)
			{
				for(int iHost=0; iHost<hosts.Length; iHost++)
				{
					for(int j=0; j<tableEntries.Count; j++)
					{
						
						HostData data = tableEntries[j];
						if(hosts[iHost].gameName==data.gameName
						   &&hosts[iHost].ip[0]==data.ip[0]
						   && hosts[iHost].port == data.port)
						{
							data.comment = (Mathf.RoundToInt(Time.time)).ToString();
						}
					}
				}
			}
			
			// Adds returned hosts that are not already listed, not this machine and not denied.
			if(hosts.Length!=0)
			{
				for(int iHost=0; iHost<hosts.Length; iHost++)
				{
					bool bCurInvalid = false;
					
					for(int j=0; j<tableEntries.Count; j++)
					{
						
						HostData data = tableEntries[j];
						// Counts as already listed on name and port alone, without the IP.
						if(hosts[iHost].gameName==data.gameName
						   &&hosts[iHost].port == data.port)
						{
							bCurInvalid = true;
						}
					}
					
					// Our own registration: adopts the IP the master server reports and resets the
					// re-registration counter.
					if(hosts[iHost].gameName == ownHost.gameName
					   && hosts[iHost].port == ownHost.port)
					{
						bCurInvalid = true;
						ownHost.ip[0] = hosts[iHost].ip[0];
						ownHost.comment = "0";
					}
					
					// Also recognises this machine by its external IP and port.
					if(hosts[iHost].ip[0] == Network.player.externalIP)
					{
						if(hosts[iHost].port == Network.player.port)
						{
							bCurInvalid = true;
							ownHost.ip[0] = hosts[iHost].ip[0];
							ownHost.comment = "0";
						}
					}
					
					
					for(int j=0; j<autoConnectDenier.Count; j++)
					{
						HostData dataCurrent = hosts[iHost];
						HostData dataDenier = autoConnectDenier[j];
						if(dataCurrent.ip[0]==dataDenier.ip[0] 
						   && dataCurrent.port == dataDenier.port 
						   && dataCurrent.gameName == dataDenier.gameName)
						{
						   	bCurInvalid = true;
						}
					}
					
					if(!bCurInvalid)
					{
						// Stamps the new entry so the 60-second expiry applies to it.
						hosts[iHost].comment = (Mathf.RoundToInt(Time.time)).ToString();
						tableEntries.Add(hosts[iHost]);
						networkInformerT.BroadcastMessage("OnFoundNetworkPlayer", hosts[iHost]);
					}
				}
				MasterServer.ClearHostList();
			}
		}
	}
	/// <summary>
	/// Each failure retries the registration; on the sixth failure searching stops and a message
	/// screen appears.
	/// </summary>
	private void OnFailedToConnectToMasterServer(NetworkConnectionError info)
	{
		if(ownHost!=null){
			MasterServer.RegisterHost(ownHost.gameType, ownHost.gameName, ownHost.comment);
		}
		
		cNotConnectedToMasterServer++;
		if(cNotConnectedToMasterServer>5)
		{
			RemoveFindMultiplayerGame();
			
			GUIController.GetInstance().SetCallbackGameObject("");
			
			GUIController.GetInstance().FadeOver("Messenger");
			
			GUIController.GetInstance().ShowMessage(Locale.GetInstance().Get("MASTER_SERVER_DOWN"));
		}
	}
	
	private void OnFailedToConnect(NetworkConnectionError error)
    {
		Debug.Log("Could not connect to server: "+ error);
		// Reset to 0 in OnConnectedToServer.
		cConnectAttempt++;
		
		// Reopens the local server after the failed client attempt.
		StartServer();
		
		if(hostConnectingTo!=null)
			autoConnectDenier.Add(hostConnectingTo);
		
		if(hostConnectingTo!=null)
		{
			GameLogic.GetInstance().UnPauseGame(true);
			// A failure is reported only when the host has an address and a non-zero port to build
			// the key from.
			if(hostConnectingTo.ip.Length>0 && hostConnectingTo.port!=0)
			{
				string sKey = "I" + hostConnectingTo.ip[0]+":"+hostConnectingTo.port.ToString();
				Debug.Log("OnFailedToConnect:" + sKey);
				networkInformerT.BroadcastMessage("OnInvitationFailed", sKey);
			}
		}
		hostConnectingTo = null;
    }
	
	private void OnPlayerConnected(NetworkPlayer player)
	{
		Debug.Log("OnPlayerConnected:" + player);
		
		MasterServer.UnregisterHost(); //no need, already in game, it's possible to join..
		MasterServer.ClearHostList();
		
		// An incoming connection while not searching is rejected at once with our key.
		if(GameObject.Find("/InGameNetworkInformer(Clone)")==null)
		{
			string sKey = "I"+Network.player.ipAddress.ToString()+":"+Network.player.port.ToString();
			networkView.RPC("RPCInviteRejected", player, sKey);
		}
		
		// Group 31 stays closed for the new player until InvitationAccepted opens it.
		Network.SetReceivingEnabled(player,31,false);
		Network.SetSendingEnabled(player,31,false);
	}
	
	private void OnConnectedToServer()
	{	
		MasterServer.UnregisterHost();
		MasterServer.ClearHostList();		
		cConnectAttempt = 0;
	}
	
	private void OnPlayerDisconnected(NetworkPlayer player)
	{
		Debug.Log("OnPlayerDisconnected:" + player);
	}
	
	private void OnDisconnectedFromServer(NetworkDisconnection info)
	{
	}
	
	private bool SendInvitationIfConnected()
	{
		// Returns false until the connection from InvitePlayer is up, so Update keeps trying.
		if(Network.connections.Length==0)
			return false;
		
		string nickName = CommonGlobalData.GetInstance().GetNickname();
		// The server here is the invited host.
		networkView.RPC("RPCInvitePlayer", RPCMode.Server, Network.player, nickName);
		
		return true;
	}
	
	[RPC]
	void RPCResetGlobalData()
	{
		// Runs on every peer, so each local counter restarts along with the player list.
		nextFreeTeamNumber = 0;
		GameLogic.GetInstance().ResetNetworkIDs();
		GameLogic.GetInstance().ClearPlayers();
	}
	
	[RPC]
	void RPCSyncGlobalData(NetworkPlayer player, int teamNumber)
	{
		PlayerInfo syncedPlayer = new PlayerInfo();
		syncedPlayer.player = player;
		syncedPlayer.teamNumber = teamNumber;
		if(Network.player == player)
		{
			syncedPlayer.isPlayerSide = true;
		}
		// Entries are appended; RPCResetGlobalData has cleared the list beforehand.
		GameLogic.GetInstance().playerInfo.Add(syncedPlayer);
	}
	
	[RPC]
	void RPCSyncUserData(NetworkPlayer player, string nickname)
	{
		// Depends on the player having been added by RPCSyncGlobalData.
		PlayerInfo userInfo = GameLogic.GetInstance().GetPlayer(player);
		userInfo.nickName = nickname;
		// The server replies with its own nickname whenever it hears another player's, so
		// newcomers learn it; its own echo is not answered, which ends the exchange.
		if(Network.player != player && Network.isServer)
		{
			string ownNickName = CommonGlobalData.GetInstance().GetNickname();
			networkView.RPC("RPCSyncUserData", RPCMode.All, Network.player, ownNickName);
		}
	}
	
	[RPC]
	void RPCInvitePlayer(NetworkPlayer player, string nickname)
	{
		// Runs on the invited host; the inviter is shown as a host entry whose game name is its
		// nickname.
		playerInvitedMe = player;
		HostData data = new HostData();
		data.ip = new String[2];
		data.ip[0] = player.ipAddress;
		data.port = player.port;
		data.gameName = nickname;
		
		networkInformerT.BroadcastMessage("OnPlayerIsInvitingYou", data);
	}
	
	[RPC]
	void RPCInvitationCanceled(string id, NetworkMessageInfo info)
	{
		Debug.Log("RPCInvitationCanceled:" + id);
		
		if(networkInformerT!= null)
			networkInformerT.BroadcastMessage("OnInvitationCanceled", id);
	}
	
	[RPC]
	void RPCInviteAccepted(string id, NetworkMessageInfo info)
	{
		// Inviter side: the invitation is finished, which stops the timeout, and our nickname goes
		// to all peers.
		hostConnectingTo = null;
		
		GetInstance().SyncUserData();
		networkInformerT.BroadcastMessage("OnInvitationAccepted", id);
	}
	
	[RPC]
	void RPCInviteRejected(string id, NetworkMessageInfo info)
	{
		// Inviter side: drops the connection to the refusing host, denies it future listing and
		// reopens its own server.
		Network.CloseConnection(info.sender, true);
		if(hostConnectingTo!=null)
			autoConnectDenier.Add(hostConnectingTo);
		hostConnectingTo = null;
		
		Network.useNat = !Network.HavePublicAddress();
		StartServer();
	
		if(networkInformerT!= null)
			networkInformerT.BroadcastMessage("OnInvitationCanceled", id);
		
		GameLogic.GetInstance().UnPauseGame(true);
	}
	
	[RPC]
	void RPCShowLobby()
	{
		// Runs on every peer, including the host, and switches to the multiplayer lobby screen.
		GameLogic.GetInstance().PauseGame(true);
		GUIController.GetInstance().FadeOver("CreateMultiplayerGame");
	}
	
	[RPC]
	void RPCSendChatMessage(NetworkPlayer player, string text)
	{
		ChatContent chatContent = new ChatContent();
		chatContent.player = player;
		chatContent.text = text;
		// Stores both network time and local clock text in 12-hour format.
		chatContent.time = (float)Network.time;
		chatContent.strDateTime = System.DateTime.Now.ToString("hh:mm:ss");

		PlayerInfo playerInfo = GameLogic.GetInstance().GetPlayer(player);
		// Messages from unknown players or with empty text are discarded.
		if(playerInfo!=null && text!=""){
			playerInfo.chat.Add(chatContent);
		}
	}
	
	[RPC]
	void SyncLobbyNetworkViewId(NetworkViewID viewID)
	{
		// Applied only if the lobby screen exists on this peer.
		if(GUIController.GetInstance().CreateMultiplayerGame!=null)
			GUIController.GetInstance().CreateMultiplayerGame.networkView.viewID = viewID;
	}
}

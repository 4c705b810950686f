/*
 * Draws and runs a lobby screen for a networked match: a scrolling list of arena thumbnails, a
 * grid of robot icons that can be switched on or off, a slider for the portal limit, the list of
 * connected players, and host, ready and back buttons. Start loads every texture once and, on the
 * server, broadcasts the current lobby settings so that clients begin from the host's state. Each
 * OnGUI pass reads the level index, robot flags and portal limit back from GameLogic, so GameLogic
 * holds the shared state and this class only shows it and sends RPCs that change it.
 * DrawChooseLevel and DrawLevelInfo draw inside the group opened by OnGUI, so their coordinates
 * are relative to the centred panel.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using MuseBase;

public class GUICreateMultiplayerGame : MonoBehaviour {		
	
		// Thumbs
		private Texture2D[] thumbs;
		private Texture2D[] thumbsOver;
        private Texture2D thumb_double;
        private Texture2D thumb_doubleOver;
        private Texture2D thumb_trap;
        private Texture2D thumb_trapOver;
        /// <summary>
        /// Robot icons indexed by robot type, from 0 up to NUM_ROBOT_TYPES - 1, filled in Start.
        /// </summary>
        private Texture2D[] robotThumbs;
        private Texture2D[] robotThumbsOver;
		/// <summary>
		/// currentLevel is reloaded from GameLogic on every pass of the thumbnail loop, and the
		/// host button uses it to pick the scene to load.
		/// </summary>
		private int levelChoosed;
		private int currentLevel;
	
	/// <summary>
	/// Panel size in pixels. OnGUI centres the panel by subtracting these values from 1680 and
	/// 1050.
	/// </summary>
	private int width = 1100;
	private int height = 900;
	private Vector2 scrollPosition = Vector2.zero;
		
	/// <summary>
	/// Thumbnails per row in the level list. DrawLevelInfo also uses this field to place its column
	/// to the right of the list.
	/// </summary>
	private int entryPerLine = 1;
	private int btnWidth = 175;
	private int btnHeight = 125;
	private int btnBorder = 10;
	
	/// <summary>
	/// Cached copy of GameLogic's portal limit, refreshed at the start of each portal section so
	/// the slider starts from the shared value.
	/// </summary>
	private int maxPortalThrough = 10;
		
		void Awake(){
			// Init Networking -> Group 31 is Multiplayer Lobby and Extras
			networkView.group = 31;
			// Other options:
			// 8 = Ingame Group for all normal RPCs
		}

		/// <summary>
		/// Without a ResourceManager no textures are loaded and nothing is broadcast.
		/// </summary>
		void Start(){
            if(ResourceManager.GetInstance() == null) {
                return;
            }

			// Load Thumbs	
			thumbs = new Texture2D[8];
            
			// Indices 0–3 share the Arena_1 image, 4–5 use Arena_2 and 6–7 use Arena_3.
			// DrawChooseLevel tells the double and trap variants apart by drawing overlays on top
			// of these images.
			thumbs[0] = (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Backgrounds/Arena_1", typeof (Texture2D));
			thumbs[1] = (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Backgrounds/Arena_1", typeof (Texture2D));
			thumbs[2] = (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Backgrounds/Arena_1", typeof (Texture2D));
			thumbs[3] = (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Backgrounds/Arena_1", typeof (Texture2D));
			thumbs[4] = (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Backgrounds/Arena_2", typeof (Texture2D));
			thumbs[5] = (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Backgrounds/Arena_2", typeof (Texture2D));
			thumbs[6] = (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Backgrounds/Arena_3", typeof (Texture2D));
			thumbs[7] = (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Backgrounds/Arena_3", typeof (Texture2D));
			
			// Overlay images: the double overlay is drawn on levels 1 and 2, and the trap overlay
			// on levels 2, 3, 5 and 7.
			thumb_double = (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Backgrounds/Arena_Double", typeof (Texture2D));
			thumb_doubleOver = (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Backgrounds/Arena_Double_Over", typeof (Texture2D));
			
			thumb_trap = (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Backgrounds/Arena_Traps", typeof (Texture2D));
			thumb_trapOver = (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Backgrounds/Arena_Traps_Over", typeof (Texture2D));
			
			thumbsOver = new Texture2D[8];			
			thumbsOver[0] = (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Backgrounds/Arena_1_Over", typeof (Texture2D));
			thumbsOver[1] = (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Backgrounds/Arena_1_Over", typeof (Texture2D));
			thumbsOver[2] = (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Backgrounds/Arena_1_Over", typeof (Texture2D));
			thumbsOver[3] = (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Backgrounds/Arena_1_Over", typeof (Texture2D));
			thumbsOver[4] = (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Backgrounds/Arena_2_Over", typeof (Texture2D));
			thumbsOver[5] = (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Backgrounds/Arena_2_Over", typeof (Texture2D));
			thumbsOver[6] = (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Backgrounds/Arena_3_Over", typeof (Texture2D));
			thumbsOver[7] = (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Backgrounds/Arena_3_Over", typeof (Texture2D));
        
            // Load Robot IconsRobot.
            robotThumbs = new Texture2D[(int)EnumRobotType.NUM_ROBOT_TYPES];
            robotThumbsOver = new Texture2D[(int)EnumRobotType.NUM_ROBOT_TYPES];

            // (0)PISTOL, (1)SHOTGUN, (2)EMP, (3)FLAME, (4)ICE, (5)LASER, (6)OIL, (7)CONVERTER, (8)MINE, (9)RECYCLER, (10)ENERGY, (11)FLY, (12)SPY
            for (int i = 0; i < (int)EnumRobotType.NUM_ROBOT_TYPES ; ++i) {
                // Icon paths are built from the type index; for example i = 4 loads Icon_RID_4 and
                // Icon_RID_4_Over.
                robotThumbs[i] = (Texture2D) ResourceManager.GetInstance().GetResource("Textures/InGame/IconsRobot/Icon_RID_" + i.ToString(),typeof (Texture2D));
                robotThumbsOver[i] = (Texture2D) ResourceManager.GetInstance().GetResource("Textures/InGame/IconsRobot/Icon_RID_" + i.ToString() + "_Over",typeof (Texture2D));
            }


            // If is demo version, lockdown multi map to only one selectable map.
            if(CommonGlobalData.GetInstance() != null)
            {
                if(CommonGlobalData.GetInstance().IsGameDemoVersion())
                {
	                // The demo build replaces both thumbnail arrays with one-entry arrays, so the
	                // list shows only index 0. No overlay applies to index 0, and the click
	                // handlers in DrawChooseLevel and DrawLevelInfo also refuse changes in demo
	                // mode.
	                thumbs = new Texture2D[1];            
		            thumbs[0] = (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Backgrounds/Arena_1", typeof (Texture2D));
				    thumbsOver = new Texture2D[1];
					thumbsOver[0] = (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Backgrounds/Arena_1_Over", typeof (Texture2D));
                }
            }

			// Host has to update the clients so that they know which level is going to be started
			if (Network.isServer){
				// Get next network id
				NetworkViewID networkViewIDOfLobbyObject = GameLogic.GetInstance().GetNextNetworkViewID();
				// Sync the robots with the clients
				NetworkGame.GetInstance().networkView.RPC("SyncLobbyNetworkViewId", RPCMode.All, networkViewIDOfLobbyObject );
				
				// Show your current state
				GameLogic.GetInstance().networkView.RPC("RPCSetMultiLevelIndex", RPCMode.All, GameLogic.GetInstance().GetMultiLevel());
                GameLogic.GetInstance().networkView.RPC("RPCSetMaxPortalPass", RPCMode.All, GameLogic.GetInstance().GetMaxPortalPass());
                for (int i = 0; i < (int)EnumRobotType.NUM_ROBOT_TYPES ; ++i)
                {
                    // One RPC per robot type, carrying the index and its current enabled flag.
                    GameLogic.GetInstance().networkView.RPC("RPCSetMultiRobotType", RPCMode.All, i, GameLogic.GetInstance().GetMultiRobotType(i));
                }
			}
			
		}

		void OnGUI () {
			// The common pre-GUI setup and background are drawn before the panel, so the panel
			// appears on top of them.
			GUIController.GetInstance().OnPreGUI();
			
			GUIController.GetInstance().DrawCommonBackground();

			// Centring example: (1680 - 1100) / 2 = 290 and (1050 - 900) / 2 = 75, so the panel
			// covers x 290–1390 and y 75–975.
			Rect mainContainer = new Rect((1680-width)/2, (1050-height)/2, width, height);
			GUI.Box(mainContainer, "", new GUIStyle("bg_big"));	
			
			// Draw title "LOBBY"
			Rect headerContainer = new Rect(671, (1050-height)/2-43, 338, 86);
			GUIWrapper.Button(headerContainer, Locale.GetInstance().Get("LOBBY"), new GUIStyle("bg_topic"));

            Rect contentContainer = new Rect((1680-width)/2, (1050-height)/2, width, height);
            // This group stays open until the last EndGroup at the bottom of OnGUI. Every
            // rectangle drawn in between, including those in DrawChooseLevel and DrawLevelInfo, is
            // relative to the panel's top-left corner.
            GUI.BeginGroup(contentContainer);
			DrawChooseLevel();
			DrawLevelInfo();
				
			// If server, provide button to start the game
			if (Network.isServer){
				
				// The bottom 200 pixels of the 900-pixel panel (y 700–900) hold the action
				// buttons. The host, ready and back groups all use this same strip.
				Rect startContainer = new Rect(0, 700, width, 200);
				GUI.BeginGroup(startContainer);
					
					Rect startButton = new Rect(50, 60, 250, 80);
					if (GUIWrapper.Button(startButton, Locale.GetInstance().Get("HOST"))){
						// Maps the shared level index to a scene name. Indices 0–7 match the
						// thumbnail order in DrawChooseLevel, and any other value loads nothing.
						switch(currentLevel) {
						case 0:
							// Arena 1
							GameLogic.GetInstance().LoadGameLevel("arena_mp_1", true);
							break;
						case 1:
							// Arena 1 Double
							GameLogic.GetInstance().LoadGameLevel("arena_mp_1_double", true);
							break;
                        case 2:
                            // Arena 1 Double Trap
                            GameLogic.GetInstance().LoadGameLevel("arena_mp_1_double_trap", true);
                            break;
						case 3:
							// Arena 1 Trap
							GameLogic.GetInstance().LoadGameLevel("arena_mp_1_trap", true);
							break;
						case 4:
							// Arena 2
							GameLogic.GetInstance().LoadGameLevel("arena_mp_2", true);
							break;
                        case 5:
                            // Arena 2 Trap
                            GameLogic.GetInstance().LoadGameLevel("arena_mp_2_trap", true);
                            break;
                        case 6:
                            // Arena 3
                            GameLogic.GetInstance().LoadGameLevel("arena_mp_3", true);
                            break;
						case 7:
							// Arena 3 Trap
							GameLogic.GetInstance().LoadGameLevel("arena_mp_3_trap", true);
							break;
						}
					}
				GUI.EndGroup();	
			}		
			// Otherwise show client ready button!
			else {
				Rect startContainer = new Rect(0, 700, width, 200);
				GUI.BeginGroup(startContainer);	
					Rect startButton = new Rect(50, 50, 250, 80);
					if (GUIWrapper.Button(startButton, Locale.GetInstance().Get("CLIENTREADY"))){
						// Set Client ready
						GameLogic.GetInstance().networkView.RPC("LobbyClientReady", RPCMode.All, Network.player);
					}
				GUI.EndGroup();	
			}			
			
			Rect menuContainer = new Rect(0, 700, width, 200);
			GUI.BeginGroup(menuContainer);
					
				Rect backButton = new Rect(width-300, 60, 250, 80);
				if (GUIWrapper.Button(backButton, Locale.GetInstance().Get("BACK"))){
					// Send messate to all objects that game is canceled on host
					if (Network.connections.Length > 0) {
						GameLogic.GetInstance().networkView.RPC("RPCCancelHostGame", RPCMode.All);
					}else { // not connected online
						GameLogic.GetInstance().RPCCancelHostGame();
					}

					// Disconnect everyone
					for(int n=0;n<Network.connections.Length; n++) {
						// Disconnect
						Network.CloseConnection(Network.connections[n], true);
					}
				}
			GUI.EndGroup();	
			
			// Closes the panel group opened before DrawChooseLevel. Every BeginGroup in OnGUI and
			// its helpers must be matched by an EndGroup.
			GUI.EndGroup();				
		}
		
		/// <summary>
		/// Lays out the thumbnail list at panel offset (50, 50). A click on a thumbnail broadcasts
		/// the new level index, and GameLogic's stored index decides which thumbnail stays
		/// highlighted.
		/// </summary>
		private void DrawChooseLevel(){					
			// Draw Gameoptions left
			// Height = 6 * 100 pix
			// Width = 400 pix
			Rect levelTitleContainer = new Rect(50, 50, width, height);
			GUI.BeginGroup(levelTitleContainer);
			
				Rect chooseLevelTitle = new Rect(5, 5, 400, 100);
				GUIWrapper.Label(chooseLevelTitle, Locale.GetInstance().Get("LOBBY_CHOOSELEVEL"), new GUIStyle("text"));
				
			// Map Thumbs
			Rect levels = new Rect(0, 50, 225 * entryPerLine + 50, 600);
			// The viewport is 600 pixels high, while the content is thumbs.Length * 120 /
			// entryPerLine high: 960 for eight levels and 120 in demo mode. The list therefore
			// scrolls only when it is taller than 600 pixels.
			scrollPosition = GUI.BeginScrollView(levels, scrollPosition, new Rect(0, 0, 200 * entryPerLine, thumbs.Length * 120 / entryPerLine));           
			
				int currentX = 0;
				// Starting at -120 makes the first row land at y = 0. With one entry per row every
				// j adds 120, giving y = 0, 120, …, 840 for j = 0–7.
				int currentY = -120;
				for(int j=0; j<thumbs.Length; j++) {
					currentX = (j%entryPerLine) * 200;
					currentY = ((j%entryPerLine) == 0) ? currentY + 120 : currentY;
					Rect thumbRect = new Rect(currentX, currentY, 200, 120);

					currentLevel = GameLogic.GetInstance().GetMultiLevel();
	                // The mouse position is in scroll-view coordinates here, so hover tests stay
	                // correct after scrolling.
	                if (thumbRect.Contains(Event.current.mousePosition))
					{
                        if (!CommonGlobalData.GetInstance().IsGameDemoVersion()){
							if(Event.current.type == EventType.MouseDown) {
								// Only a MouseDown on the hovered thumbnail sends the change, and
								// it goes to every peer. The highlight follows on a later pass,
								// once GameLogic holds the new index.
								GameLogic.GetInstance().networkView.RPC("RPCSetMultiLevelIndex", RPCMode.All, j);
							}
						}
						// The hovered thumbnail and the stored level both use the thumbs image,
						// and every other entry uses thumbsOver. This works as a two-state
						// highlight.
						GUI.DrawTexture(thumbRect, thumbs[j]);
					}
	                else 
					{
						if (j == currentLevel)
						{
							GUI.DrawTexture(thumbRect, thumbs[j]);
						}
						else
						{
							GUI.DrawTexture(thumbRect, thumbsOver[j]);
						}
		            }
						// The overlays are drawn after the base image so they appear on top of it.
						// Index 2 receives both overlays.
						switch(j) {
						case 1:	// Double
							GUI.DrawTexture(thumbRect, thumb_double);
							break;
                        case 2: // Double
                            GUI.DrawTexture(thumbRect, thumb_double);
                            break;

						}
						switch(j){
						case 2:	// Trap
							GUI.DrawTexture(thumbRect, thumb_trap);
							break;
						case 3:	// Trap
							GUI.DrawTexture(thumbRect, thumb_trap);
							break;
						case 5:	// Trap
							GUI.DrawTexture(thumbRect, thumb_trap);
							break;
						case 7:	// Trap
							GUI.DrawTexture(thumbRect, thumb_trap);
							break;
						}				
				}
			GUI.EndScrollView();				
			GUI.EndGroup();
		}
		
		/// <summary>
		/// Draws the right-hand column at x = entryPerLine * 225 + 150, which is 375 with one entry
		/// per row. The column holds, from top to bottom, the robot grid, the portal slider, the
		/// player list and a tip.
		/// </summary>
		private void DrawLevelInfo(){
			// Draw Level information
			Rect levelTitleContainer = new Rect(this.entryPerLine * 225 + 150, 50, 800, 900);
			GUI.BeginGroup(levelTitleContainer);
					
				Rect levelTitle = new Rect(5, 5, 400, 100);
				GUIWrapper.Label(levelTitle, Locale.GetInstance().Get("LOBBY_LEVELSETTINGS"), new GUIStyle("text"));
			
                Rect optionsInfoText = new Rect(5, 75, 500, 35);
				GUIWrapper.Label(optionsInfoText, Locale.GetInstance().Get("LOBBY_CHOOSEROBOTS"), new GUIStyle("text_small"));	
			
                // Draw Available robots for spawning as client.
				Rect allRobots = new Rect(0, 50, 800, 300);
				GUI.BeginGroup(allRobots);

                // This local entryPerLine hides the field of the same name inside this method
                // only; the column position above was already computed from the field.
                int entryPerLine = 7;	// 13 robots / 7 per line => 2 lines
                int currentX = 0;
                int currentY = 0;
            
                for (int i = 0; i < (int)EnumRobotType.NUM_ROBOT_TYPES ; ++i)
                {
					currentX = (i%entryPerLine) * 64;
	                // Rows are 64 pixels apart and start at y = 64: indices 0–6 share y = 64, and
	                // index 7 starts y = 128.
	                currentY = ((i%entryPerLine) == 0) ? currentY + 64 : currentY;
					Rect thumbnailRobotRect = new Rect(currentX, currentY, 64, 64);

                    // Everything is set to true for default.
                    if (GameLogic.GetInstance().GetMultiRobotType(i))
                    {
						GUI.color = new Color(1f, 1f, 1f, 1f);
                    } else 
					{
						// Disabled robots are drawn dimmed to 20% brightness. GUI.color is reset
						// to white afterwards so later drawing is not tinted.
						GUI.color = new Color(0.2f, 0.2f, 0.2f, 1f);
					}

					GUI.DrawTexture(thumbnailRobotRect, robotThumbs[i]);
				}						

				GUI.color = new Color(1f, 1f, 1f, 1f);
				
				// The second pass uses the same grid maths as the drawing loop, so hover tests
				// line up with the icons drawn above.
				currentX = 0;
				currentY = 0;
				for(int i=0;i<(int)EnumRobotType.NUM_ROBOT_TYPES; i++) {
					currentX = (i%entryPerLine) * 64;
	                currentY = ((i%entryPerLine) == 0) ? currentY + 64 : currentY;
					Rect thumbnailRobotRect = new Rect(currentX, currentY, 64, 64);
						
					if (thumbnailRobotRect.Contains(Event.current.mousePosition))
					{
						string robotName = "";
						string robotNameToShow = "";
						string robotHover = "";						

                        // Maps each index to a locale key prefix. An index with no case leaves the
                        // prefix empty.
                        switch (i)
                        {
                            case 0:
                                robotName = "ROBOTS_PISTOL";
                                break;
                            case 1:
                                robotName = "ROBOTS_SHOTGUN";
                                break;
                            case 2:
                                robotName = "ROBOTS_EMP";
                                break;
							case 3:
                                robotName = "ROBOTS_FLAME";
                                break;
							case 4:
                                robotName = "ROBOTS_ICE";
                                break;
							case 5:
                                robotName = "ROBOTS_LASER";
                                break;
							case 6:
                                robotName = "ROBOTS_OIL";
                                break;
							case 7:
                                robotName = "ROBOTS_CONVERTER";
                                break;
							case 8:
                                robotName = "ROBOTS_MINE";
                                break;
							case 9:
                                robotName = "ROBOTS_RECYCLER";
                                break;
							case 10:
                                robotName = "ROBOTS_ENERGY";
                                break;
							case 11:
                                robotName = "ROBOTS_FLY";
                                break;
							case 12:
                                robotName = "ROBOTS_SPY";
                                break;								
						}

	                    robotNameToShow = Locale.GetInstance().GetValue(robotName + "_NAME");

						// The name label follows the mouse and sits 75 pixels below the pointer.
						Rect text = new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y+75, 200, 35);
						GUIWrapper.Label(text, robotNameToShow , new GUIStyle("text_small"));

                        
                        if (!CommonGlobalData.GetInstance().IsGameDemoVersion()){
                            if(Event.current.type == EventType.MouseDown) {
								// check if not
                                if(!GameLogic.GetInstance().GetMultiRobotType(i)) {	// i goes from 0 to 12
                                    GameLogic.GetInstance().networkView.RPC("RPCMultiToggleRobotType", RPCMode.All, i);
                                } else {
                                    int robotCount = 0;
                                    for(int h = 0; h < (int)EnumRobotType.NUM_ROBOT_TYPES; ++h) {
                                        if(GameLogic.GetInstance().GetMultiRobotType(h)) {
                                            robotCount++;
                                        }
                                    }
                                    if(robotCount > 1) {
                                        GameLogic.GetInstance().networkView.RPC("RPCMultiToggleRobotType", RPCMode.All, i);
                                    }
                                }
                            }
						}
					}
				}
				GUI.EndGroup();
				



                Rect allPortal = new Rect(0, 300, 800, 300);
                GUI.BeginGroup(allPortal);

                // The slider starts from GameLogic's shared value every frame, so a value received
                // by RPC is shown on the next pass.
                maxPortalThrough = GameLogic.GetInstance().GetMaxPortalPass();

                Rect portalthroughRect = new Rect(5, 5, 500, 35);
                GUIWrapper.Label(portalthroughRect, Locale.GetInstance().Get("LOBBY_CHOOSEMAXPORTAL") + " - " + maxPortalThrough.ToString(), new GUIStyle("text_small"));
                
                Rect sliderRect = new Rect(0, 50, 600, 64);


                // With a thumb size of 30 and a range of 1 to 130, a Unity scrollbar's value runs
                // from 1 to 100. The cast truncates the value, so small drags that stay inside the
                // same integer cause no change.
                int newMaxPortalThrough = (int)GUI.HorizontalScrollbar(sliderRect, maxPortalThrough, 30.0f, 1.0f, 130.0f);
                
                // A new value is sent only when it differs from the stored one and the game is not
                // the demo build. Otherwise the scrollbar snaps back to the stored value on the
                // next pass.
                if(newMaxPortalThrough != maxPortalThrough && !CommonGlobalData.GetInstance().IsGameDemoVersion()){
                    // Send Info over Network to all players.
                    foreach (PlayerInfo player in GameLogic.GetInstance().GetPlayerList())
                    {
                        GameLogic.GetInstance().networkView.RPC("RPCSetMaxPortalPass", RPCMode.All, newMaxPortalThrough);
                    }
                }

                GUI.EndGroup();


                Rect connectionContainer = new Rect(0, 450, 800, 500);
                GUI.BeginGroup(connectionContainer);

            

                Rect connectionTitle = new Rect(5, 5, 500, 35);
                GUIWrapper.Label(connectionTitle, "Connection:" , new GUIStyle("text"));


                List<PlayerInfo> playerList = GameLogic.GetInstance().GetPlayerList();

                for(int a = 0; a < playerList.Count; a++)
                {
                    // Each row shows the nickname, "(You)" for the local player's own entry, and "
                    // - [ready]" once that client has reported ready.
                    String addon = (playerList[a].isPlayerSide) ? "(You)" : "";
                    addon += (playerList[a].isClientAndReady) ? " - [ready]" : "";

                    // Rows are 50 pixels apart and start at y = 50, below the "Connection:" title.
                    Rect playerRect = new Rect(5, (a+1) * 50, 500, 50);
                    GUIWrapper.Label(playerRect, " - " + playerList[a].nickName + addon, new GUIStyle("text_small"));
                }

                GUI.EndGroup();


                Rect tipHolder = new Rect(0, 600, 800, 100);
                GUI.BeginGroup(tipHolder);

                Rect tipText = new Rect(5, 5, 800, 100);
                GUIWrapper.Label(tipText, "Tip: Click 'Enter' to open chat window.", new GUIStyle("text_small"));

                GUI.EndGroup();

                GUI.EndGroup();
		}
			
		/// <summary>
		/// When a peer leaves, its PlayerInfo is looked up to build the message with its nickname.
		/// The GUI then fades to the Messenger view, with MainMenu set as the callback target for
		/// after the message.
		/// </summary>
		void OnPlayerDisconnected(NetworkPlayer player) {
			Debug.Log("GUICreateMultiplayerGame:OnDisconnectedFromServer:" + player);
			PlayerInfo disconnectedPlayer = GameLogic.GetInstance().GetPlayer(player);


			string text = disconnectedPlayer.nickName + " " + Locale.GetInstance().Get("PLAYER_DISCONNECTED");

			GUIController.GetInstance().FadeOver("Messenger");
			GUIController.GetInstance().SetCallbackGameObject("MainMenu");
			GUIController.GetInstance().ShowMessage(text);
			
		}
		
		/// <summary>
		/// Only clients react here. On the server the method returns at once, and a client that
		/// loses the server shows a message before going back to the main menu.
		/// </summary>
		void OnDisconnectedFromServer (NetworkDisconnection info) {

			if (Network.isServer) {
				return;
			}	
			
			Debug.Log("GUICreateMultiplayerGame:OnDisconnectedFromServer:" + info);
			string text = "Server " + Locale.GetInstance().Get("PLAYER_DISCONNECTED");
			
			GUIController.GetInstance().FadeOver("Messenger");
			GUIController.GetInstance().SetCallbackGameObject("MainMenu");
			GUIController.GetInstance().ShowMessage(text);
			
		}	

}

/*
 * Builds the end-of-match screen from player state, level settings and current-game statistics.
 * Start runs once: it finds the level settings and, after a single-player win, saves the next
 * level as progress. Update rebuilds every displayed string each frame, so OnGUI only draws cached
 * text. OnGUI picks its action buttons from the network connections, the match type, the win flag
 * and the next-level number.
 */
using UnityEngine;
using System;

public class GUIGameOver : MonoBehaviour
{
	private bool active;
	
	/// <summary>
	/// Stays null when the scene has no LevelSettings object; the next-level and restart buttons
	/// then never appear.
	/// </summary>
	private LevelBehaviour levelBH;
	
	private int width = 700; 
	private int height = 600; 
	
	// strings
	private string strWonOrLose = "EVALUATING";
	private string strHours = "";
	private string strMinutes = "";
	private string strSeconds = "";
	private string strRobotsDestroyed = "";
	private string strRobotsLost = "";
	private string strBarrelsCollected = "";
	private string strScores = "";
	
	private string nextLevelOrRestartLocale = "";
	
	private string strNewMatch = "";
	private string strNextLevel = "";
	private string strRestart = "";
	private string strHighscores = "";
	private string strExit = "";
	
	private void Start()
	{
		PlayerInfo player = GameLogic.GetInstance().GetPlayer();

		// move on level to next level only if victory
		if (GameObject.Find("LevelSettings") != null)
		{
			levelBH = (LevelBehaviour)GameObject.Find("LevelSettings").GetComponent(typeof(LevelBehaviour));
		}
		
		// The value -1 means there is no next level, so nothing is saved for it.
		if (!GameLogic.GetInstance().IsMultiplayerMatch() && player.gameWon == 1 && levelBH != null && levelBH.nextLevelIfFinished != -1)
		{
			CommonGlobalData.GetInstance().SetSinglePlayerLevel(levelBH.nextLevelIfFinished);
			CommonGlobalData.GetInstance().SaveDataToHardDisc();
		}		
	}

	private void Update()
	{
		if(GameLogic.GetInstance().GetPlayer() != null)
		{
			if (GameLogic.GetInstance().GetPlayer().gameWon == 1)
				nextLevelOrRestartLocale = "NEXT_LEVEL";
			else
				nextLevelOrRestartLocale = "RESTART";
			
			PlayerInfo player = GameLogic.GetInstance().GetPlayer();
			// strWonOrLose holds a locale key, not display text; OnGUI translates it. It keeps
			// "EVALUATING" until a player exists.
			if(player.gameWon == 1)
				strWonOrLose = "YOU_WIN";
			else
				strWonOrLose = "YOU_LOOSE";			
		}

		float time_needed = UserStatistics.GetInstance().GetStatFloat("CurrentGameTime");
		// The stat is in seconds; for example, 3725 seconds splits into 1, 2 and 5 and, after
		// padding, shows as 01:02:05.
		TimeSpan span = TimeSpan.FromSeconds(time_needed);
		
		strHours = span.Hours.ToString();
		strMinutes = span.Minutes.ToString();
		strSeconds = span.Seconds.ToString();
		// Pads single-digit components with a leading zero and leaves longer ones unchanged.
		strHours = strHours.Length != 1 ? strHours : "0" + strHours;
		strMinutes = strMinutes.Length != 1 ? strMinutes : "0" + strMinutes;
		strSeconds = strSeconds.Length != 1 ? strSeconds : "0" + strSeconds;
		
		strRobotsDestroyed = UserStatistics.GetInstance().GetStatInt("CurrentRobotsKilled").ToString();
		strRobotsLost = UserStatistics.GetInstance().GetStatInt("CurrentRobotsLost").ToString();
		strBarrelsCollected = UserStatistics.GetInstance().GetStatInt("CurrentBarrelsCollected").ToString();
		strScores = UserStatistics.GetInstance().GetStatInt("CurrentScores").ToString();

		// Button labels are looked up again every frame.
		strNewMatch = Locale.GetInstance().Get("MULTI_NEWMATCH");			
		strNextLevel = Locale.GetInstance().Get("NEXT_LEVEL");			
		strRestart = Locale.GetInstance().Get("RESTART");			
		strHighscores = Locale.GetInstance().Get("HIGHSCORES");			
		strExit = Locale.GetInstance().Get("EXIT");			
	}	

	private void OnGUI()
	{

		GUIController.GetInstance().OnPreGUI();
		GUIController.GetInstance().DrawCommonBackground();

		// frame
		Rect box = new Rect((1680 - width) / 2, (1050 - height) / 2, width, height);
		// The frame is centred in a 1680 by 1050 space; at 700 by 600 it lands at (490, 225).
		GUI.Box(box, "", new GUIStyle("bg_big"));
		
		// title
		Rect boxTitle = new Rect(671, (1050 - height) / 2 - 43, 338, 86);
		// The title is centred at 671 + 338 / 2 = 840 and raised by 43, half its height, so it
		// straddles the frame's top edge at 182.
		GUIWrapper.Button(boxTitle, Locale.GetInstance().Get(strWonOrLose), new GUIStyle("bg_topic"));

		// inner
		Rect innerWindow = new Rect((1680 - width) / 2, (1050 - height) / 2, width, height);
		GUI.BeginGroup(innerWindow);

		// items
		Rect inner1 = new Rect(0, 25, width - 50, height - 50);
		// This inner group sits 25 lower and is 50 smaller than the frame; all rows and buttons
		// below use its local coordinates.
		GUI.BeginGroup(inner1);
		Rect time_needed = new Rect(75, 50, 300, 50);
		GUIWrapper.Label(time_needed, Locale.GetInstance().Get("TIME_NEEDED"), new GUIStyle("text"));		
		Rect robots_killed = new Rect(75, 100, 400, 50);
		GUIWrapper.Label(robots_killed, Locale.GetInstance().Get("ROBOTS_KILLED"), new GUIStyle("text"));		
		Rect robots_lost = new Rect(75, 150, 400, 50);
		GUIWrapper.Label(robots_lost, Locale.GetInstance().Get("ROBOTS_LOST"), new GUIStyle("text"));		
		Rect barrels_needed = new Rect(75, 200, 400, 50);
		GUIWrapper.Label(barrels_needed, Locale.GetInstance().Get("BARRELS_COLLECTED"), new GUIStyle("text"));		
		Rect scores = new Rect(75, 250, 300, 50);
		GUIWrapper.Label(scores, Locale.GetInstance().Get("YOUR_SCORES"), new GUIStyle("text"), Color.yellow);
		
		Rect time_needed_value = new Rect(425, 50, 300, 50);
		// Each row pairs a label at x 75 with its value at x 425 on the same y, with rows 50
		// apart.
		GUIWrapper.Label(time_needed_value, strHours + ":" + strMinutes + ":" + strSeconds, new GUIStyle("text"));		
		Rect robots_killed_value = new Rect(425, 100, 300, 50);
		GUIWrapper.Label(robots_killed_value, strRobotsDestroyed, new GUIStyle("text"));		
		Rect robots_lost_value = new Rect(425, 150, 300, 50);
		GUIWrapper.Label(robots_lost_value, strRobotsLost, new GUIStyle("text"));		
		Rect barrels_needed_value = new Rect(425, 200, 300, 50);
		GUIWrapper.Label(barrels_needed_value, strBarrelsCollected, new GUIStyle("text"));		
		Rect scores_value = new Rect(425, 250, 300, 50);
		GUIWrapper.Label(scores_value, strScores, new GUIStyle("text"), Color.yellow);
		
		// buttons
		if (Network.connections.Length > 0)
		{
			// Shown whenever any connection exists; x = 700 / 2 - 200 = 150 centres it, in the
			// same rect the next-level and restart buttons use.
			Rect newMatch = new Rect(width / 2 - 200, 310, 400, 80);
			if(GUIWrapper.Button(newMatch, strNewMatch))
			{
				// RPCMode.All makes every peer, this one included, run RPCShowLobby.
				NetworkGame.GetInstance().networkView.RPC("RPCShowLobby", RPCMode.All);
			}
		}
		
		if (!GameLogic.GetInstance().IsMultiplayerMatch() && levelBH != null && levelBH.nextLevelIfFinished != -1)
		{
			// Requires matchFinished as well as a win. The limit is 13 here but 14 for restart,
			// and gameWon 1 versus 0 keeps the two buttons from both showing.
			if (levelBH.nextLevelIfFinished < 13 && GameLogic.GetInstance().GetPlayer().gameWon == 1 && GameLogic.GetInstance().GetPlayer().matchFinished)
			{
				Rect play = new Rect(width / 2 - 200, 310, 400, 80);
				if(GUIWrapper.Button(play, strNextLevel))
				{
					GUIController.GetInstance().FadeOutGUI();
					if (CommonGlobalData.GetInstance().IsGameDemoVersion())
					{
						// A demo build loads the demo level whatever the settings name.
						GameLogic.GetInstance().LoadGameLevel("level_1_demo", false);
					}
					else
					{
						// For example, a next level of 5 loads "level_5".
						GameLogic.GetInstance().LoadGameLevel("level_" + levelBH.nextLevelIfFinished, false);
					}
				}
			}
			
			if (levelBH.nextLevelIfFinished < 14 && GameLogic.GetInstance().GetPlayer().gameWon == 0 && GameLogic.GetInstance().GetPlayer().matchFinished)
			{
				Rect play = new Rect(width / 2 - 200, 310, 400, 80);
				if(GUIWrapper.Button(play, strRestart))
				{
					GUIController.GetInstance().FadeOutGUI();
					// Reloads the current scene by name. Since gameWon must be exactly 0 here, a
					// value other than 0 or 1 shows neither button.
					GameLogic.GetInstance().LoadGameLevel(Application.loadedLevelName, false);
				}
			}
		}
		
		Rect highscores = new Rect(75, 435, 250, 80);
		if(GUIWrapper.Button(highscores, strHighscores))
		{
			GUIController.GetInstance().FadeOver("Highscores");
			// Sets the callback target to "GameOver" right after starting the fade to the
			// highscores.
			GUIController.GetInstance().SetCallbackGameObject("GameOver");
		}
		
		Rect exit = new Rect(375, 435, 250, 80);
		if(GUIWrapper.Button(exit, strExit))
		{
			// Closes each connection with a disconnection notice before returning to the main menu
			// and resetting the game.
			for (int i = 0; i < Network.connections.Length; i++)
			{
				Network.CloseConnection(Network.connections[i], true);
			}
		
			GUIController.GetInstance().FadeOver("MainMenu");
			GameLogic.GetInstance().ResetGame();
		}
		
		GUI.EndGroup();		

		// end
		GUI.EndGroup();		
	}
}

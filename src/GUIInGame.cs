/*
 * Draws the pause menu with Continue, Restart, Multiplayer, Options and Exit buttons. It toggles
 * the global GUI.enabled flag around groups of buttons: Continue and Exit are disabled while a
 * network invite is pending, and Restart and Multiplayer are disabled while peers are connected.
 */
using UnityEngine;

public class GUIInGame : MonoBehaviour {

	private int width = 500;
	private int height = 535;
 
    void OnGUI()
    {
		GUIController.GetInstance().OnPreGUI();
		GUIController.GetInstance().DrawCommonBackground();
		// Centres the panel: (1680-500)/2 = 590, and (1050-535)/2 = 257 after integer division.
		GUI.Box (new Rect ((1680 - width) / 2, (1050 - height) / 2, width, height), "", new GUIStyle ("bg_big"));
		GUIWrapper.Button (new Rect ((1680 - 338) / 2, (1050 - height) / 2 - 43, 338, 86), Locale.GetInstance().Get("PAUSE"), new GUIStyle ("bg_topic"));
			
		GUI.BeginGroup (new Rect ((1680 - width) / 2, (1050 - height) / 2, width, height));
	
		// A nested group offsets the button column by 125 px, which centres the 250 px buttons in
		// the 500 px panel.
		GUI.BeginGroup(new Rect(125, 50, width, height));
		if (NetworkGame.GetInstance().IsInviting())
		{
			GUI.enabled = false;
		}
		
		if(GUIWrapper.Button(new Rect(0, 20, 250, 80), Locale.GetInstance().Get("CONTINUE")))
		{
			GUIController.GetInstance().FadeOutGUI();
			// The argument is true only when no network connections exist, i.e. in a local game.
			GameLogic.GetInstance().UnPauseGame(Network.connections.Length == 0 ? true : false);
		}
		
		if (NetworkGame.GetInstance().IsInviting())
		{
			GUI.enabled = true;
		}

		// if network game - cannot restart
		if (Network.connections.Length > 0)
		{
			GUI.enabled = false;
		}
		
	
		if(GUIWrapper.Button(new Rect(0, 110, 250, 80), Locale.GetInstance().Get("RESTART")))
		{
			GUIController.GetInstance().FadeOutGUI();
			GameLogic.GetInstance().LoadGameLevel(Application.loadedLevelName, false);
		}
		
		if(GUIWrapper.Button(new Rect(0, 200, 250, 80), Locale.GetInstance().Get("MULTIPLAYER")))
		{
			GUIController.GetInstance().FadeOver("Multiplayer");
			// Marks InGame as the screen the Multiplayer screen reports back to.
			GUIController.GetInstance().SetCallbackGameObject("InGame");
		}
		
		if (Network.connections.Length > 0)
		{
			GUI.enabled = true;
		}
		
		if(GUIWrapper.Button(new Rect(0, 290, 250, 80), Locale.GetInstance().Get("OPTIONS")))
		{
			GUIController.GetInstance().FadeOver("Options");
			GUIController.GetInstance().SetCallbackGameObject("InGame");
		}
		
		// -> we want to invite
		if (NetworkGame.GetInstance().IsInviting())
		{
			GUI.enabled = false;
		}		
		
		if(GUIWrapper.Button(new Rect(0, 380, 250, 80), Locale.GetInstance().Get("EXIT")))
		{
			// Exiting unpauses, records the match as stopped, and marks the local player's team as
			// lost through SetTeamNumberLost.
			GameLogic.GetInstance().UnPauseGame(Network.connections.Length == 0 ? true : false);
			GUIController.GetInstance().FadeOutGUI();
			
			PlayerInfo playerInfo = GameLogic.GetInstance().GetPlayer();
			
			UserStatistics.GetInstance().MatchStopped();
			GameLogic.GetInstance().SetTeamNumberLost(playerInfo.teamNumber, false);
		}
		
		if (NetworkGame.GetInstance().IsInviting())
		{
			GUI.enabled = true;
		}
		
		GUI.EndGroup();
		GUI.EndGroup();
    }
	
}

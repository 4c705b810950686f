/*
 * Draws the singleplayer level-selection screen with Unity's immediate-mode GUI and loads the
 * chosen level. Start picks the demo or full thumbnail sets, then polls GetUserData until the
 * global data singleton exists; GetUserData seeds levelChoosed from the stored progress. Each
 * OnGUI pass draws a scroll view holding the campaign grid and the bonus grid. Clicking a button
 * in either grid sets the one shared levelChoosed. Campaign buttons use their position as the
 * index and bonus buttons start at 13, and the Start button maps that index to a scene name.
 */
using UnityEngine;

public class GUISingleplayer : MonoBehaviour {
	
	public GUIContent[] thumbs;
	public GUIContent[] thumbsBonus;
	
	// Demoversion
	public GUIContent[] thumbsDemo;
	public GUIContent[] thumbsBonusDemo;
	
	public Texture2D levelPlayed;
	public Texture2D levelBlocked;
	public Texture2D HLU;
	public Texture2D HLD;

	// Current Arena Level choosed
	private int levelChoosed = 0;	
	
	// GUI wanted dimensions
	private float width;
	private float height;
	
	private Texture2D[] arenas;
	private Texture2D arena_double;
	private Texture2D arena_traps;
	
	private Vector2 scrollPosition = Vector2.zero;
	private int entryPerLine = 4;
	private int btnWidth = 175;
	private int btnHeight = 125;
	private int btnBorder = 10;
	
	private void Start() {
		width = GUIController.GetInstance().width;
		height = GUIController.GetInstance().height;
		
		// GetUserData first runs after 0.2 s and then every second until CommonGlobalData exists;
		// it cancels itself after the first successful read.
		InvokeRepeating("GetUserData", 0.2f, 1.0f);
		
		// The thumbnail swap happens only here, so if the singleton is still null at Start, the
		// full-version thumbnails stay in use.
		if(CommonGlobalData.GetInstance() != null) {
			if(CommonGlobalData.GetInstance().IsGameDemoVersion()) {
				thumbs = thumbsDemo;
				thumbsBonus = thumbsBonusDemo;
			}
		}
	}
	
	private void GetUserData() {
		if(CommonGlobalData.GetInstance() == null) {
			return;
		}
		
		// The same value is the highest campaign index DrawCampaign keeps enabled, so the screen
		// opens with the furthest unlocked level selected.
		levelChoosed = CommonGlobalData.GetInstance().GetSinglePlayerLevel();

		
		CancelInvoke("GetUserData");
	}
		
	
	private void OnGUI() {
		GUIController.GetInstance().OnPreGUI();
		
		GUIController.GetInstance().DrawCommonBackground();
		
		// Large bg
		Rect bigBG = new Rect(340, 125, 1000, 800);
		GUI.Box(bigBG, "", new GUIStyle("bg_big"));
		
		//Topic title
		Rect topWindow = new Rect(671, 82, 338, 86);
		GUIWrapper.Button(topWindow, Locale.GetInstance().Get("SINGLEPLAYER"), new GUIStyle("bg_topic"));
		
		// setup area here
		Rect area = new Rect(340, 75, 1000, 800);
        // Rects inside the group are relative to area, so the scroll view at (50,100) lands at
        // screen (390,175).
        GUI.BeginGroup (area);
			
			// Scrollview
			Rect areaScroll = new Rect(50, 100, 900, 550);
			// The content is 800x1100 inside a 900x550 viewport, so only vertical scrolling
			// occurs; scrollPosition must be written back each pass or the view snaps back.
			scrollPosition = GUI.BeginScrollView (areaScroll,
			   scrollPosition,
			   new Rect(0, 0, 800, 1100));
				
				// Title
				Rect areaTitle1 = new Rect(0, 0, width-100, 100);
				// The title width comes from the GUIController width read in Start.
				GUIWrapper.Label(areaTitle1, "------------------------------ " + Locale.GetInstance().Get("CAMPAIGN") + " ------------------------------", new GUIStyle("text"));
				Rect areaTitle2 = new Rect(0, 600, width-100, 100);
				GUIWrapper.Label(areaTitle2, "------------------------------ " + Locale.GetInstance().Get("BONUS") + " ---------------------------------", new GUIStyle("text"));
			
				// The campaign grid starts at y=50 in the scroll content and the bonus grid at
				// y=650, just under the BONUS title at 600.
				Rect areaScrollInner1 = new Rect(0, 50, 1000, 600);
        		GUI.BeginGroup (areaScrollInner1);
				
					// main singplayer levels
					DrawCampaign();
				
				GUI.EndGroup();
				
				Rect areaScrollInner2 = new Rect(0, 650, 1000, 600);
        		GUI.BeginGroup (areaScrollInner2);
				
					// bonus levels
					DrawBonus();
				
				GUI.EndGroup();
				
			GUI.EndScrollView();
        
        GUI.EndGroup();


        // Launch Button
		Rect area2 = new Rect(340, 775, 1000, 100);
        GUI.BeginGroup (area2);
		
			// button
			Rect btnLaunchPos = new Rect(50, 10, 250, 80);
			// In the demo version only indices 0 and 1 load anything; clicking Start with any
			// other selection does nothing.
			if(GUIWrapper.Button(btnLaunchPos, "Start")) {
				
				if(CommonGlobalData.GetInstance().IsGameDemoVersion()) {
					
					switch(levelChoosed) {
						case 0:
							GameLogic.GetInstance().LoadGameLevel("Tutorial", false);
							break;
						case 1:
							GameLogic.GetInstance().LoadGameLevel("level_1_demo", false);
							break;
					}
				} else {
					switch(levelChoosed) {
						case 0:
							GameLogic.GetInstance().LoadGameLevel("Tutorial", false);
							break;
						case 1:
						case 2:
						case 3:
						case 4:
						case 5:
						case 6:
						case 7:
						case 8:
						case 9:
						case 10:
						case 11:
						case 12:
							// Indices 1 to 12 build the scene name from the number; for example, 5
							// gives "level_5".
							GameLogic.GetInstance().LoadGameLevel("level_" + levelChoosed, false);
							break;
						// Indices 13 to 21 are the bonus buttons 0 to 8, because DrawBonus numbers
						// them from 13.
						case 13:
							GameLogic.GetInstance().LoadGameLevel("arena_sp_1_trap", false);
							break;
						case 14:
							GameLogic.GetInstance().LoadGameLevel("arena_sp_1_double", false);
							break;
						case 15:
							GameLogic.GetInstance().LoadGameLevel("arena_sp_1_double_trap", false);
							break;
						case 16:
							GameLogic.GetInstance().LoadGameLevel("arena_sp_2_trap", false);
							break;
						case 17:
							GameLogic.GetInstance().LoadGameLevel("arena_sp_2_double", false);
							break;
						case 18:
							GameLogic.GetInstance().LoadGameLevel("arena_sp_2_double_trap", false);
							break;
						case 19:
							GameLogic.GetInstance().LoadGameLevel("arena_sp_3_trap", false);
							break;
						case 20:
							GameLogic.GetInstance().LoadGameLevel("arena_sp_3_double", false);
							break;
						case 21:
							GameLogic.GetInstance().LoadGameLevel("arena_sp_3_double_trap", false);
							break;
					}
				}
			}
			
			// button
			Rect btnBackPos = new Rect(700, 10, 250, 80);
			if(GUIWrapper.Button(btnBackPos, Locale.GetInstance().Get("BACK"))) {
				// The selection is reset to 1 before fading back to MainMenu.
				levelChoosed = 1;
				GUIController.GetInstance().FadeOver("MainMenu");
			}
        
        GUI.EndGroup();
	}
		
	private void DrawCampaign() {
		int nextX = 0;
		int nextY = -btnHeight;
		
		// Layout example with 4 per line and 175x125 buttons: nextY starts at -125, so i=0 moves
		// it to 0, and i=5 lands at column 1, row 1, at (175,125).
		for(int i = 0; i < thumbs.Length; i++) {
			nextX = (i % entryPerLine) * btnWidth;
			nextY = ((i % entryPerLine) == 0) ? (nextY + btnHeight) : nextY;
			Rect shadowPosition = new Rect(nextX, nextY, btnWidth, btnHeight);
		
			// Once set to false, GUI.enabled stays false for every later button until it is reset
			// after the loop, so all levels past the unlocked index render inactive.
			if(CommonGlobalData.GetInstance().GetSinglePlayerLevel() < i) {
				GUI.enabled = false;
			}
			
			Rect pos = new Rect(nextX, nextY, btnWidth, btnHeight);
			
			if(GUIWrapper.Button(pos, thumbs[i].text, (levelChoosed != i) ? new GUIStyle("btnScrollview") : new GUIStyle("btnScrollviewActive"))) {
				levelChoosed = i;
			}
		}
		
		GUI.enabled = true;
	}
	
	private void DrawBonus() {
		// counter is incremented before use, so bonus button i selects index 13+i, which matches
		// the Start switch. These buttons have no lock check.
		int counter = 12;
		int nextX = 0;
		int nextY = -btnHeight;
		
		for(int i = 0; i < thumbsBonus.Length; i++) {
			counter++;
			nextX = (i % entryPerLine) * btnWidth;
			nextY = ((i % entryPerLine) == 0) ? (nextY + btnHeight) : nextY;
			
			Rect shadowPosition = new Rect(nextX, nextY, btnWidth, btnHeight);
			
			Rect pos = new Rect(nextX, nextY, btnWidth, btnHeight);
			
			if(GUIWrapper.Button(pos, thumbsBonus[i].text, (levelChoosed != counter) ? new GUIStyle("btnScrollview") : new GUIStyle("btnScrollviewActive"))) {
				levelChoosed = counter;
			}
		}
	}
	
}

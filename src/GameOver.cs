/*
 * Runs the end-of-game screen. Awake pauses the game and sets the button textures, and Start fills
 * in the win or loss text and the current game's stats. Start also hides the next-level button
 * when there is no next level or the level is multiplayer. Button handlers only record a request
 * and the real time it was made; Update carries it out once half a second of real time has passed,
 * then clears it. The main-menu path restores the time scale, loads the empty level, removes this
 * screen and spawns the main menu.
 */
using UnityEngine;
using System;

public class GameOver : MonoBehaviour
{
	public Transform prefabMainMenu;
	/// <summary>
	/// Holds the main menu spawned by InvokeShowMainMenu, so repeated calls on this screen spawn it
	/// once.
	/// </summary>
	private UnityEngine.Object instMainMenu;
	
	public Transform prefabHighscores;
	
	/// <summary>
	/// Real time at which a button asked for a delayed action; zero means nothing is pending, and
	/// Update sets it back to zero after acting.
	/// </summary>
	private float fTimeStartedMsg = 0;
	private bool bInvokeShowMainMenu = false;
	private bool bInvokeShowHighscores = false;
	
	private void Awake()
	{
		// Time.time stops while the time scale is zero, so Update measures its delay with
		// realtimeSinceStartup, and InvokeShowMainMenu sets the scale back to 1.
		Time.timeScale = 0;
		
		GUIGlobal.TranslateForeground(transform.root);

		Texture2D texBtnBlauMiddle = (Texture2D)ResourceManager.GetInstance().GetResource("Textures/GUI/Common/BtnMiddle", typeof(Texture2D));
		Texture2D texBtnGruenMiddle = (Texture2D)ResourceManager.GetInstance().GetResource("Textures/GUI/Common/BtnMiddleOver", typeof(Texture2D));
		
		Texture2D texBtnBlauBig = (Texture2D)ResourceManager.GetInstance().GetResource("Textures/GUI/Common/BtnVast", typeof(Texture2D));
		Texture2D texBtnGruenBig = (Texture2D)ResourceManager.GetInstance().GetResource("Textures/GUI/Common/BtnVastOver", typeof(Texture2D));

		MainMenuButton btn;
				
		btn = (MainMenuButton)transform.Find("BtnExit").gameObject.GetComponent(typeof(MainMenuButton));
		btn.origTexture = texBtnBlauMiddle;
		btn.overTexture = texBtnGruenMiddle;
		
		btn = (MainMenuButton)transform.Find("BtnHighscores").gameObject.GetComponent(typeof(MainMenuButton));
		btn.origTexture = texBtnBlauMiddle;
		btn.overTexture = texBtnGruenMiddle;
		
		btn = (MainMenuButton)transform.Find("BtnNextLevelOrRestart").gameObject.GetComponent(typeof(MainMenuButton));
		btn.origTexture = texBtnBlauBig;
		btn.overTexture = texBtnGruenBig;

	}
	
	void Start()
	{
		PlayerInfo playerInfo = GameLogic.GetInstance().GetPlayer();
		
		Transform oTransText = transform.Find("TextGameStatus");
		oTransText.gameObject.SendMessage( "OnSetKey", (playerInfo.gameWon == 1) ? "YOU_WIN" : "YOU_LOOSE" );
		
		float fTime = UserStatistics.GetInstance().GetStatFloat("CurrentGameTime");
		// Only the Minutes and Seconds components are shown, unpadded: 125 s gives "2:5", and so
		// does 3725 s, because the hour is dropped.
		TimeSpan oTimeSpan = TimeSpan.FromSeconds(fTime);
		
		string sMinutes = oTimeSpan.Minutes.ToString();
		string sSeconds = oTimeSpan.Seconds.ToString();
		
		oTransText = transform.Find("TimeNeededValue");
		oTransText.guiText.text = sMinutes+":"+sSeconds;
		
		int iRobotsKilled = UserStatistics.GetInstance().GetStatInt("CurrentRobotsKilled");
		oTransText = transform.Find("RobotsKilledValue");
		oTransText.guiText.text = iRobotsKilled.ToString();
		
		int iRobotsDied = UserStatistics.GetInstance().GetStatInt("CurrentRobotsLost");
		oTransText = transform.Find("RobotsDiedValue");
		oTransText.guiText.text = iRobotsDied.ToString();
		
		int iScores = UserStatistics.GetInstance().GetStatInt("CurrentScores");
		oTransText = transform.Find("ScoresValue");
		oTransText.guiText.text = iScores.ToString();
		
		oTransText = transform.Find("BtnNextLevelOrRestart/Text");
		oTransText.gameObject.SendMessage( "OnSetKey", (playerInfo.gameWon == 1) ? "NEXT_LEVEL" : "RESTART" );
		oTransText = transform.Find("BtnNextLevelOrRestart");
		LevelBehaviour levelScript = (LevelBehaviour)GameObject.Find( "LevelSettings" ).GetComponent( typeof( LevelBehaviour ) );
		// A won level whose next-level value is negative has nowhere to go, so its next-level
		// button is hidden.
		if( playerInfo.gameWon == 1 && levelScript != null )
		{
			if( levelScript.nextLevelIfFinished < 0 )
			{
				oTransText.gameObject.SetActiveRecursively(false);
			}
		}
		
		if(	Application.loadedLevelName == "level_multiplayer_1" || 
			Application.loadedLevelName == "level_multiplayer_2" ||
			Application.loadedLevelName == "level_multiplayer_3" )
		{
			oTransText.gameObject.SetActiveRecursively( false );
		}

		if( playerInfo.gameWon == 1 && levelScript.nextLevelIfFinished != -1 )
		{
			CommonGlobalData.GetInstance().SetSinglePlayerLevel( levelScript.nextLevelIfFinished );
		}
	}
	
	void Update()
	{
		// Example: a click at real time 10.0 fires on the first frame after 10.5.
		if(fTimeStartedMsg > 0 && Time.realtimeSinceStartup-fTimeStartedMsg > 0.5f)
		{
			if(bInvokeShowMainMenu)
				InvokeShowMainMenu();
			
			if(bInvokeShowHighscores)
				InvokeShowHighscores();
			
			fTimeStartedMsg = 0;
			bInvokeShowMainMenu = false;
			bInvokeShowHighscores = false;
		}
	}

	private void OnExitBtnDown()
	{
		// Fades out and blocks input across the whole GUI hierarchy before the delayed switch; the
		// highscores button does neither.
		SendMessage( "OnSetFade", false );
		transform.root.BroadcastMessage("OnBlockGUI", true);
		bInvokeShowMainMenu = true;
		fTimeStartedMsg = Time.realtimeSinceStartup;
	}
	
	private void OnHighscoresBtnDown()
	{
		bInvokeShowHighscores = true;
		fTimeStartedMsg = Time.realtimeSinceStartup;
	}

	private void OnNextOrRestartBtnDown()
	{
	}

	private void InvokeShowMainMenu()
	{
		Time.timeScale = 1;
		// Loading the empty level replaces the finished one, and the player list is cleared before
		// the main menu is spawned at the origin.
		Application.LoadLevel( "empty" );
		Destroy(transform.root.gameObject, 0.5f);
		GameLogic.GetInstance().ClearPlayers();

		if( instMainMenu == null )
		{
			instMainMenu = Instantiate(prefabMainMenu, new Vector3(0f, 0f, 0f), Quaternion.identity);
		}
	}
	
	private void InvokeShowHighscores()
	{
		Instantiate(prefabHighscores, new Vector3(0f, 0f, 0f), Quaternion.identity);
	}

	public GameObject ObjectToGameObject( UnityEngine.Object obj )
	{
		// Finds the scene GameObject for obj by renaming it to this component's instance ID,
		// searching by that name and then restoring the old name; if no active GameObject has that
		// name, Find returns null and the next line throws.
		string name = obj.name;
		obj.name = "" + GetInstanceID();
		GameObject newGO = GameObject.Find(obj.name);
		newGO.name = name;
		return newGO;
	}
	
}

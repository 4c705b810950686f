/*
 * Persistent component that initialises the Steam API through the native SteamWrapper library when
 * the "loader" scene is loaded, then pumps Steam callbacks every frame. Initialisation sets the
 * app ID, quits for a Steam-requested restart outside the editor, and calls Init; each of these
 * failures logs and quits. Outside demo mode it also creates achievements and, when
 * clearAchievements is set, clears fifteen achievement names. Update does nothing until init has
 * succeeded and never pumps callbacks in demo mode.
 */
using UnityEngine;
using System.Runtime.InteropServices;


public class SteamworksIntegration : MonoBehaviour
{
	/// <summary>
	/// One library name shared by every DllImport below.
	/// </summary>
	const string SW = "SteamWrapper";
	
	[DllImport (SW)]
   static extern bool SetApplicationID(uint appID);

   [DllImport (SW)]
   static extern bool RestartAppIfNecessary();

   [DllImport (SW)]
   static extern bool Init();

   [DllImport (SW)]
   static extern bool CreateAchievements();

   [DllImport (SW)]
   static extern void ProcessCallbacks();

   [DllImport (SW)]
   static extern bool TriggerAchievement(string achAPIName);
   
   [DllImport (SW)]
   static extern bool ClearAchievement(string achAPIName);
   
   [DllImport (SW)]
   static extern void Shutdown();



  
  // PUBLIC ATTRIBUTES
  // <summary>
  //  demoMode: property, that tells me if demo mode is used, so achievements are not included
  // </summary>
  public bool demoMode = false;

    /// <summary>
    /// When true, every initialisation clears the fifteen listed achievements for the current user.
    /// </summary>
    public bool clearAchievements = true;
    
    public bool ach_GameStarted = false;
    public bool ach_100K = false;
    public bool ach_500K = false;
    public bool ach_5Min = false;
    public bool ach_10Min = false;
    public bool ach_Kill100 = false;
    public bool ach_MultiplayerWin = false;
    public bool ach_Win1Arena = false;
    public bool ach_Win2Arena = false;
    public bool ach_WinAllArena = false;
    public bool ach_1000Credits = false;
    public bool ach_Win10To0 = false;
    public bool ach_HighscoresAdded = false;
	public bool ach_SpecialUsed = false;
	public bool ach_CreditsLooked = false;
	
	public bool ach_ComboIceLaser = false;
	public bool ach_ComboOilFire = false;
	public bool ach_FlyTransport = false;

   // PRIVATE ATTRIBUTES
   uint appicationID = 0 ;  // Steam AppID (placeholder)

   // <summary>
   //  inited: property, that tells me if steam api was started succesfully
   // </summary>
   private bool inited = false ;

   private float timeGameNeeded = 0;

   private float timeGameStarted = 0;

   private float timeLastUpdate = Time.time + 5;

   private float timeUpdateIntervall = 0.5f;
	
	void Awake()
	{
    	// Keeping the object across scene loads keeps Steam initialised and lets OnLevelWasLoaded
    	// see the loader scene.
    	DontDestroyOnLoad(gameObject);
	}
		
	void OnLevelWasLoaded(int levelIndex) {
		// Only the loader scene triggers init, and returning to it runs InitSteamworks again.
		if(Application.loadedLevelName == "loader") {
			InitSteamworks();
		}
	}
	
	private void InitSteamworks()
	{
		if( !SetApplicationID( appicationID ) ) {
			ShowError("Could not set application id" );
			Application.Quit();
			return;
		}
		
		// The nested if skips the restart check entirely in the editor.
		if (!Application.isEditor)
		if (RestartAppIfNecessary())
		{
			ShowError("RestartAppIfNecessary:TRUE");
			Application.Quit();
			return;
		}
		
		
		if( !Init() )
		{
			ShowError("Init steam failed");
			Application.Quit();
			return;
		}
		// inited is set only after Init succeeds, so Update never pumps callbacks for an API that
		// failed to start.
		inited = true;
		
		// Demo mode skips creating and clearing achievements, but inited is already true here.
		if(demoMode == true) {
			return;
		}
		
		if( !CreateAchievements() )
		{
			ShowError("Could not initialize achievements");
			Application.Quit();
			return;
		}
		
		if(clearAchievements) {
			ClearAchievement("ACH_GAME_STARTED");
			ClearAchievement("ACH_100K_SCORES");
			ClearAchievement("ACH_500K_SCORES");
			ClearAchievement("ACH_5MIN_MATCH");
			ClearAchievement("ACH_10MIN_MATCH");
			ClearAchievement("ACH_KILL_100_BOTS");
			ClearAchievement("ACH_WIN_MATCH_MULTIPLAYER");
			ClearAchievement("ACH_WIN_FIRST_ARENA");
			ClearAchievement("ACH_WIN_SECOND_ARENA");
			ClearAchievement("ACH_WIN_ALL_ARENA");
			ClearAchievement("ACH_1000_CREDITS");
			ClearAchievement("ACH_WIN_10_TO_0");
			ClearAchievement("ACH_ADDED_HIGHSCORES");
			ClearAchievement("ACH_SPECIAL_USED");
			ClearAchievement("ACH_CREDITS_LOOKED");
		}
	}
	 
	private void ShowError(string msg)
	{
		Debug.Log(msg);
	}
	
	void Update () {
	   if(inited == false) {
			return;
		}
		
		if(demoMode == true) {
			return;
		}
		
		// Steam delivers results only while callbacks are pumped, so this runs every frame.
		ProcessCallbacks();
	}
}

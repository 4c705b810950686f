/*
 * Statistics backend that adds Steam achievements on top of the base UserStatistics. Awake
 * registers itself as the shared instance and fills the list of achievement names Steam accepts.
 * Start then polls once a second until global data exists and initialises Steam through the native
 * wrapper, quitting on any failure. SetAchievement always records through the base class and
 * forwards to TriggerAchievement only for listed names while connectWithSteam is on. The stat
 * methods defer to the base, and Update pumps callbacks only after a successful init in the full
 * version.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public class UserStatistics_Steam : UserStatistics {	
	// Steamworks DLL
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
   static extern void Shutdown();
   
   private bool steam_inited = false;
	
    /// <summary>
    /// When false, CheckSteamLoaded keeps repeating every second without initialising, and no
    /// achievement is forwarded to Steam.
    /// </summary>
    public bool connectWithSteam = true;
	
	// set allowed achievements
	List<string> allowedAch = new List<string>();
	uint appicationID = 0 ;  // Steam AppID (placeholder)
	
	public UserStatistics_Steam(){
	}
	
	protected override void Awake() {
		base.Awake();
		
		// Set instance so it will be accessible as singleton from other script like "achievements" etc
		UserStatistics.instance = this;
		
		// SetAchievement compares names by exact string; unlisted names are only stored by the
		// base class.
		allowedAch.Add("ACH_GAME_STARTED");
		allowedAch.Add("ACH_100K_SCORES");
		allowedAch.Add("ACH_500K_SCORES");
		allowedAch.Add("ACH_5MIN_MATCH");
		allowedAch.Add("ACH_10MIN_MATCH");
		allowedAch.Add("ACH_KILL_100_BOTS");
		allowedAch.Add("ACH_WIN_MATCH_MULTIPLAYER");
		allowedAch.Add("ACH_WIN_FIRST_ARENA");
		allowedAch.Add("ACH_WIN_SECOND_ARENA");
		allowedAch.Add("ACH_WIN_ALL_ARENA");
		allowedAch.Add("ACH_1000_CREDITS");
		allowedAch.Add("ACH_ADDED_HIGHSCORES");
		allowedAch.Add("ACH_SPECIAL_USED");
		allowedAch.Add("ACH_CREDITS_LOOKED");
		allowedAch.Add("ACH_WIN_10_TO_0");
		
		allowedAch.Add("ACH_M_WON_10");
		allowedAch.Add("ACH_M_WON_50");
		allowedAch.Add("ACH_M_WON_100");
		allowedAch.Add("ACH_M_1M_SCORES");
		allowedAch.Add("ACH_M_5M_SCORES");
		allowedAch.Add("ACH_M_10M_SCORES");
		allowedAch.Add("ACH_M_PORTALPASSED_20");
		allowedAch.Add("ACH_M_PORTALPASSED_50");
		allowedAch.Add("ACH_M_PORTALPASSED_100");
		allowedAch.Add("ACH_M_BARRELS_1000");
		allowedAch.Add("ACH_M_BARRELS_5000");
		allowedAch.Add("ACH_M_BARRELS_10000");
	}
	
	protected override void Start() {
		base.Start();
		
		// The first check runs after one second and then every second.
		InvokeRepeating("CheckSteamLoaded", 1.0f, 1.0f);
	}
	
    private void CheckSteamLoaded() {	
		if(CommonGlobalData.GetInstance() == null) {
			return;
		}
		
		if(connectWithSteam == true) {
			InitSteamworks();
			
			CancelInvoke("CheckSteamLoaded");
		}
	}
	
	private void InitSteamworks() {
		if( !SetApplicationID( appicationID ) ) {
			ShowError("Could not set application id" );
			Application.Quit();
			return;
		}
		
		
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
		steam_inited = true;
		
		// Demo builds skip creating achievements even though steam_inited is already true;
		// Update's own demo check then stops callbacks as well.
		if(CommonGlobalData.GetInstance().IsGameDemoVersion() == true) {
			return;
		}
		
		if( !CreateAchievements() )
		{
			ShowError("Could not initialize achievements");
			Application.Quit();
			return;
		}
	}
	 
	private void ShowError(string msg) {
		Debug.Log(msg);
	}
	
	void Update () {
	   if(steam_inited == false) {
			return;
		}
		if(CommonGlobalData.GetInstance().IsGameDemoVersion() == true) {
			return;
		}
		
		if(connectWithSteam == true) {
			ProcessCallbacks();
		}		
	}
	
		
	protected override void SetAchievement(string achName) {
		base.SetAchievement(achName);
		
		if(connectWithSteam == true) {
			// The search stops at the first match, so each call triggers at most once.
			foreach(string ach in allowedAch) {
				if(ach == achName) {
					Debug.Log("Steam: SetAchievement(" + achName + ")");
					TriggerAchievement(achName);
					break;
				}
			}
		}		
	}
	
	public override float GetStatFloat(string statName) {
		return base.GetStatFloat(statName);
	}
	
	public override void SetStatFloat(string statName, float value) {
		base.SetStatFloat(statName, value);
	}
	
	/// <summary>
	/// Reads through GetStatFloat and writes through SetStatFloat, so overrides of either apply;
	/// for example, 2.5 plus 1 stores 3.5.
	/// </summary>
	public override void AddStatFloat(string statName, float value) {
		SetStatFloat(statName, GetStatFloat(statName) + value);
	}
		
	public override int GetStatInt(string statName) {
		return base.GetStatInt(statName);
	}
	
	public override void SetStatInt(string statName, int value) {
		base.SetStatInt(statName, value);
	}
	
	/// <summary>
	/// Same read-then-write path as the float version; for example, 7 plus 3 stores 10.
	/// </summary>
	public override void AddStatInt(string statName, int value) {
		SetStatInt(statName, GetStatInt(statName) + value);
	}	
}

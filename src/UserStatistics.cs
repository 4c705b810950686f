/*
 * Keeps the player's achievement flags and numeric statistics in two Hashtables on one persistent
 * singleton. Start seeds every entry with defaults, then polls every half second until
 * CommonGlobalData exists, decrypts the stored stats string once and overwrites matching entries
 * with the loaded text values. MatchStarted records the start time and resets per-match counters;
 * LateUpdate, once a start time exists, checks running thresholds twice a second; MatchStopped
 * totals time and results, checks end-of-match achievements and writes the statistics back
 * encrypted. Only statistics are saved and loaded; achievement flags start as notReached on each
 * run.
 */
using UnityEngine;
using System.Collections;
 

public class UserStatistics : MonoBehaviour {

	

	/// <summary>
	/// Used to decrypt in ConvertToHashTable and to encrypt in SaveStatsInRegistry, so stats are
	/// read back with the key they were written with.
	/// </summary>
	const string simpleKey = "CHANGE_ME_24_CHAR_SECRET";

	/// <summary>
	/// Set by the first Awake; GetInstance returns it as is, null before any Awake has run.
	/// </summary>
	protected static UserStatistics instance = null;

	

	/// <summary>
	/// Set only after InitStats, so LateUpdate never reads the tables before their defaults exist.
	/// </summary>
	private bool inited= false;

	
	
	
	/// <summary>
	/// Achievement name to strNotReached or strReached; after InitStats, SetAchievement is the only
	/// writer.
	/// </summary>
	public Hashtable achievements = new Hashtable();    
	

	  
	/// <summary>
	/// Stat name to a boxed float or int from InitStats and the setters, or to a string after
	/// loading; GetStatFloat and GetStatInt convert either form.
	/// </summary>
	public Hashtable statistics = new Hashtable();     
	

	
	/// <summary>
	/// LateUpdate checks run at most once per timeUpdateIntervall (0.5 s); starting five seconds
	/// ahead puts the first check no sooner than 5.5 s after this component is created.
	/// </summary>
	private float timeLastUpdate = Time.time + 5.0f;
	private float timeUpdateIntervall = 0.5f;

	/// <summary>
	/// timeGameNeeded is the last match's duration; timeGameStarted is a Network.time stamp where
	/// zero means no match has started, which LateUpdate and the disconnect handlers test.
	/// </summary>
	private float timeGameNeeded = 0;
	private float timeGameStarted = 0;

	/// <summary>
	/// The guards compare against strNotReached, so any other value counts as unlocked.
	/// </summary>
	private string strNotReached = "notReached";
	private string strReached = "Reached";

	/// <summary>
	/// Raw encrypted string fetched by LoadStats, kept after parsing.
	/// </summary>
	private string stats = "";
	
	
	
	/// <summary>
	/// DontDestroyOnLoad runs before the duplicate check, so a duplicate's GameObject also persists
	/// while only its component is destroyed.
	/// </summary>
	protected virtual void Awake ()
	{

		DontDestroyOnLoad(gameObject);
		if(instance != null)
		{	
				Destroy(this);
				return;
		}
		instance = this;
		
	}
	
	/// <summary>
	/// Defaults are seeded before loading so saved values overwrite them and keys missing from the
	/// save keep zero; loading is retried every 0.5 s, starting 0.5 s in.
	/// </summary>
	protected virtual void Start ()
	{

		InitStats();
		inited = true;
		InvokeRepeating("LoadStats",0.5f,0.5f);

	}
	
	/// <summary>
	/// Returns without cancelling while CommonGlobalData is absent, so the repeat retries; after
	/// one fetch it cancels, so stats load at most once per run.
	/// </summary>
	void LoadStats (){
		if(CommonGlobalData.GetInstance()== null){
			return;		
		}
		stats = CommonGlobalData.GetInstance().GetStats();
		ConvertToHashTable(stats);
		CancelInvoke("LoadStats");
	}

	
	public static UserStatistics GetInstance()
	{	
		return instance;
	}

	

	
	/// <summary>
	/// An empty string leaves the defaults. The decrypted text is split on '|' and the first piece
	/// is skipped because saved text starts with '|': "|SumMatches=3|SumMoney=120" gives "",
	/// "SumMatches=3", "SumMoney=120", storing the strings "3" and "120". A piece that does not
	/// split into exactly two parts on '=' is logged and ignored.
	/// </summary>
	void ConvertToHashTable(string strStats){
		if(strStats == ""){
			return;
		}
		
		strStats = SimpleCryptography.Decrypt(strStats,simpleKey);
		
		bool start =false;
		
		string[] data1 = strStats.Split('|');
		foreach(string entry in data1){
				if(start==false){
					start= true;
					continue;
				}
				
				string[] data2 = entry.Split('=');
				if(data2.Length!=2){					
					Debug.Log("Error loading stat:" + entry);
				}else{		
					statistics[data2[0]]=  data2[1];
				}

				
		}
	}
	
	/// <summary>
	/// Writes each statistic as "|name=value" in Hashtable enumeration order, the form
	/// ConvertToHashTable reads back; it needs a CommonGlobalData instance, unlike LoadStats, which
	/// waits for one.
	/// </summary>
	void SaveStatsInRegistry(){
		string strStats="";
		foreach(DictionaryEntry entry in statistics){
			strStats+= "|" + entry.Key +  "=" + entry.Value;			
		}
		
		strStats= SimpleCryptography.Encrypt(strStats,simpleKey);
		
		CommonGlobalData.GetInstance().SetStats(strStats);
	}
	
	/// <summary>
	/// Defines the known keys: every achievement starts notReached and every stat zero, as a float
	/// for the game-time stats and an int otherwise. Start calls it before loading; it is virtual,
	/// so a subclass can add keys.
	/// </summary>
	protected virtual void  InitStats ()
	{
		achievements["ACH_100K_SCORES"] = strNotReached;
		achievements["ACH_500K_SCORES"] = strNotReached;
		achievements["ACH_KILL_100_BOTS"] = strNotReached;
		achievements["ACH_WIN_MATCH_MULTIPLAYER"] = strNotReached;
		achievements["ACH_1000_CREDITS"] = strNotReached;
		achievements["ACH_GAME_STARTED"] = strNotReached;
		achievements["ACH_ADDED_HIGHSCORES"] = strNotReached;
		achievements["ACH_SPECIAL_USED"] = strNotReached;
		achievements["ACH_CREDITS_LOOKED"] = strNotReached;
		achievements["ACH_5MIN_MATCH"] = strNotReached;
		achievements["ACH_10MIN_MATCH"] = strNotReached;
		achievements["ACH_WIN_FIRST_ARENA"] = strNotReached;
		achievements["ACH_WIN_SECOND_ARENA"] = strNotReached;
		achievements["ACH_WIN_ALL_ARENA"] = strNotReached;
		achievements["ACH_WIN_10_TO_0"] = strNotReached;
		achievements["ACH_M_WON_10"] = strNotReached;
		achievements["ACH_M_WON_50"] = strNotReached;
		achievements["ACH_M_WON_100"] = strNotReached;
		achievements["ACH_M_1M_SCORES"] = strNotReached;
		achievements["ACH_M_5M_SCORES"] = strNotReached;
		achievements["ACH_M_10M_SCORES"] = strNotReached;
		achievements["ACH_M_PORTALPASSED_20"] = strNotReached;
		achievements["ACH_M_PORTALPASSED_50"] = strNotReached;
		achievements["ACH_M_PORTALPASSED_100"] = strNotReached;
		achievements["ACH_M_BARRELS_1000"] = strNotReached;
		achievements["ACH_M_BARRELS_5000"] = strNotReached;
		achievements["ACH_M_BARRELS_10000"] = strNotReached;

		// Sum entries accumulate across matches, Current entries describe one match and are zeroed
		// again by MatchStarted; all are saved together.
		statistics["SumGameTime"] = 0.0f;
		statistics["SumMatches"] = 0;
        statistics["SumMatchesMultiplayer"] = 0;
		statistics["SumMatchesMultiplayerWon"] = 0;
		statistics["SumMatchesWon"] = 0;
		statistics["SumMatchesLost"] = 0;
		statistics["SumMatchesQuit"] = 0;
		statistics["SumRobotsKilled"] = 0;
		statistics["SumRobotsLost"] = 0;
		statistics["SumRobotsPassed"] = 0;

        statistics["SumLevel1Played"] = 0;
        statistics["SumLevel2Played"] = 0;
        statistics["SumLevel3Played"] = 0;
        statistics["SumLevel4Played"] = 0;
        statistics["SumLevel5Played"] = 0;
        statistics["SumLevel6Played"] = 0;
        statistics["SumLevel7Played"] = 0;
        statistics["SumLevel8Played"] = 0;
        statistics["SumLevel9Played"] = 0;
        statistics["SumLevel10Played"] = 0;
        statistics["SumLevel11Played"] = 0;
        statistics["SumLevel12Played"] = 0;

        statistics["SumArena1Played"] = 0;
        statistics["SumArena2Played"] = 0;
        statistics["SumArena3Played"] = 0;

        statistics["SumRobotEquipped_0"] = 0;
        statistics["SumRobotEquipped_1"] = 0;
        statistics["SumRobotEquipped_2"] = 0;
        statistics["SumRobotEquipped_3"] = 0;

        statistics["SumRobotEquipped_4"] = 0;
        statistics["SumRobotEquipped_5"] = 0;
        statistics["SumRobotEquipped_6"] = 0;

        statistics["SumRobotEquipped_7"] = 0;
        statistics["SumRobotEquipped_8"] = 0;
        statistics["SumRobotEquipped_9"] = 0;

        statistics["SumRobotEquipped_10"] = 0;
        statistics["SumRobotEquipped_11"] = 0;
        statistics["SumRobotEquipped_12"] = 0;

        statistics["SumUpgradeBought_0"] = 0;
        statistics["SumUpgradeBought_1"] = 0;
        statistics["SumUpgradeBought_2"] = 0;
        statistics["SumUpgradeBought_3"] = 0;

        statistics["SumUpgradeBought_4"] = 0;
        statistics["SumUpgradeBought_5"] = 0;
        statistics["SumUpgradeBought_6"] = 0;

        statistics["SumUpgradeBought_7"] = 0;
        statistics["SumUpgradeBought_8"] = 0;
        statistics["SumUpgradeBought_9"] = 0;

        statistics["SumUpgradeBought_10"] = 0;
        statistics["SumUpgradeBought_11"] = 0;
        statistics["SumUpgradeBought_12"] = 0;

        statistics["SumUpgradeBought_13"] = 0;

		statistics["SumBarrelsCollected"] = 0;
		statistics["SumMoney"] = 0;
		statistics["SumScores"] = 0;

		statistics["CurrentGameTime"] = 0.0f;
		statistics["CurrentBarrelsCollected"] = 0;
		statistics["CurrentScores"] = 0;
		statistics["CurrentMoney"] = 0;

		statistics["CurrentRobotEquipped_0"] = 0;
		statistics["CurrentRobotEquipped_1"] = 0;
		statistics["CurrentRobotEquipped_2"] = 0;
		statistics["CurrentRobotEquipped_3"] = 0;
		statistics["CurrentRobotEquipped_4"] = 0;
		statistics["CurrentRobotEquipped_5"] = 0;
		statistics["CurrentRobotEquipped_6"] = 0;
		statistics["CurrentRobotEquipped_7"] = 0;
		statistics["CurrentRobotEquipped_8"] = 0;
		statistics["CurrentRobotEquipped_9"] = 0;
		statistics["CurrentRobotEquipped_10"] = 0;
		statistics["CurrentRobotEquipped_11"] = 0;
		statistics["CurrentRobotEquipped_12"] = 0;

		statistics["CurrentRobotsKilled"] = 0;
		statistics["CurrentRobotsLost"] = 0;
		statistics["CurrentRobotsPassed"] = 0;

		statistics["MaxScores"] = 0;
		statistics["MaxMoney"] = 0;

		statistics["MaxTimeNeeded"] = 0;
		statistics["MinTimeNeeded"] = 0;
	}
	
	/// <summary>
	/// Zeroes the same per-match counters as MatchStarted, but by direct assignment, without
	/// touching the start time or the match counts.
	/// </summary>
	public virtual void ResetMatchStats ()
	{
		statistics["CurrentGameTime"] = 0.0f;
		statistics["CurrentBarrelsCollected"] = 0;
		statistics["CurrentScores"] = 0;
		statistics["CurrentMoney"] = 0;
		
		statistics["CurrentRobotEquipped_0"] = 0;
		statistics["CurrentRobotEquipped_1"] = 0;
		statistics["CurrentRobotEquipped_2"] = 0;
		statistics["CurrentRobotEquipped_3"] = 0;
		statistics["CurrentRobotEquipped_4"] = 0;
		statistics["CurrentRobotEquipped_5"] = 0;
		statistics["CurrentRobotEquipped_6"] = 0;
		statistics["CurrentRobotEquipped_7"] = 0;
		statistics["CurrentRobotEquipped_8"] = 0;
		statistics["CurrentRobotEquipped_9"] = 0;
		statistics["CurrentRobotEquipped_10"] = 0;
		statistics["CurrentRobotEquipped_11"] = 0;
		statistics["CurrentRobotEquipped_12"] = 0;
		
		statistics["CurrentRobotsKilled"] = 0;
		statistics["CurrentRobotsLost"] = 0;
		statistics["CurrentRobotsPassed"] = 0;
	}
	
	public virtual float GetStatFloat (string statName)
	{
		if(statistics[statName]==null){
			statistics[statName]=0.0f;
		}
		double ret= System.Convert.ToDouble(statistics[statName]);
		return (float)ret;
	}
	
	/// <summary>
	/// Replaces the entry with a boxed float, whatever type it held before, such as a loaded
	/// string.
	/// </summary>
	public virtual void SetStatFloat (string statName, float value)
	{
		if(statistics[statName]==null){
			statistics[statName]=0.0f;
		}
		statistics[statName] = value;
	}
	
	/// <summary>
	/// Read, add, write: AddStatFloat("SumGameTime", 30) on a stored "90.5" stores 120.5f.
	/// </summary>
	public virtual void AddStatFloat(string statName, float value)
	{
		float value1= GetStatFloat(statName);
		value1+= value;
		SetStatFloat(statName,value1);
	}
	
	
	/// <summary>
	/// Missing keys are inserted as int 0. Convert.ToInt32 rounds a stored float to the nearest
	/// integer with ties to even (2.5 gives 2) and parses a loaded string as an integer.
	/// </summary>
	public virtual int GetStatInt (string statName)
	{
		if(statistics[statName]==null){
			statistics[statName]=0;
		}
		return System.Convert.ToInt32(statistics[statName]);
	}
	
	public virtual void SetStatInt(string statName, int value)
	{
		if(statistics[statName]==null){
			statistics[statName]=0;
		}
		statistics[statName] = value;
	}
	
	/// <summary>
	/// Reads through GetStatFloat and casts, which truncates: a stored 2.7f plus 1 becomes 3, not
	/// 4. A missing key is seeded as 0.0f, then replaced by an int.
	/// </summary>
	public virtual void  AddStatInt(string statName, int value)
	{
		int value1= (int)GetStatFloat(statName);
		
		value1+= value;
		SetStatInt(statName,value1);
	}
	
	/// <summary>
	/// Polls threshold achievements once Start has run and a match has started, at most every 0.5
	/// s. Each block runs only while its achievement is notReached and re-reads the player from
	/// GameLogic, skipping when none is returned.
	/// </summary>
	void LateUpdate (){
		if(!inited){
			return;
		}

		if(timeGameStarted ==0){
			return;
		}

		if(Time.time - timeLastUpdate < timeUpdateIntervall ){
			return;
		}
		timeLastUpdate = Time.time;
		
		// Score thresholds are strict: exactly 100000 does not unlock.
		if((string)achievements["ACH_100K_SCORES"] == strNotReached){
			PlayerInfo playerInfo = GameLogic.GetInstance().GetPlayer();
			if(playerInfo!=null && playerInfo.scores>100000){
				SetAchievement("ACH_100K_SCORES");
			}
		}

		if((string)achievements["ACH_500K_SCORES"] == strNotReached){
			PlayerInfo playerInfo = GameLogic.GetInstance().GetPlayer();
			if(playerInfo!=null && playerInfo.scores>500000){
				SetAchievement("ACH_500K_SCORES");
			}
		}

		// Multiplayer-only achievements also need IsMultiplayerMatch to be true at the moment of
		// the check.
		if((string)achievements["ACH_M_1M_SCORES"] == strNotReached){
			PlayerInfo playerInfo = GameLogic.GetInstance().GetPlayer();
			if(playerInfo!=null && GameLogic.GetInstance().IsMultiplayerMatch() && playerInfo.scores>1000000){
				SetAchievement("ACH_M_1M_SCORES");
			}
		}

		if((string)achievements["ACH_M_5M_SCORES"] == strNotReached){
			PlayerInfo playerInfo = GameLogic.GetInstance().GetPlayer();
			if(playerInfo!=null && GameLogic.GetInstance().IsMultiplayerMatch() && playerInfo.scores>5000000){
				SetAchievement("ACH_M_5M_SCORES");
			}
		}

		if((string)achievements["ACH_M_10M_SCORES"] == strNotReached){
			PlayerInfo playerInfo = GameLogic.GetInstance().GetPlayer();
			if(playerInfo!=null &&  GameLogic.GetInstance().IsMultiplayerMatch() && playerInfo.scores>10000000){
				SetAchievement("ACH_M_10M_SCORES");
			}
		}

		// Strictly more than 100, so the 101st kill unlocks it.
		if((string)achievements["ACH_KILL_100_BOTS"] == strNotReached){
			PlayerInfo playerInfo = GameLogic.GetInstance().GetPlayer();
			if(playerInfo!=null && playerInfo.robotKilled>100 ){
				SetAchievement("ACH_KILL_100_BOTS");
			}
		}


		// Needs gameWon equal to 1 and a finished match, not just a lead.
		if((string)achievements["ACH_WIN_MATCH_MULTIPLAYER"] == strNotReached){
			PlayerInfo playerInfo = GameLogic.GetInstance().GetPlayer();
			if(playerInfo!=null && playerInfo.gameWon==1 && playerInfo.matchFinished && GameLogic.GetInstance().IsMultiplayerMatch() ){

				SetAchievement("ACH_WIN_MATCH_MULTIPLAYER");

			}
		}

		// Also strict: exactly 1000 credits does not unlock.
		if((string)achievements["ACH_1000_CREDITS"] == strNotReached){
			PlayerInfo playerInfo = GameLogic.GetInstance().GetPlayer();
			if(playerInfo!=null && playerInfo.money>1000.0f){
				SetAchievement("ACH_1000_CREDITS");
			}
		}

		// Portal thresholds are inclusive: exactly 20 passes unlocks.
		if((string)achievements["ACH_M_PORTALPASSED_20"] ==  strNotReached){
			PlayerInfo playerInfo = GameLogic.GetInstance().GetPlayer();
			if(playerInfo!=null && GameLogic.GetInstance().IsMultiplayerMatch() && playerInfo.portalPassed>=20){
				SetAchievement("ACH_M_PORTALPASSED_20");
			}
		}

		if((string)achievements["ACH_M_PORTALPASSED_50"] ==  strNotReached){
			PlayerInfo playerInfo = GameLogic.GetInstance().GetPlayer();
			if(playerInfo!=null && GameLogic.GetInstance().IsMultiplayerMatch() && playerInfo.portalPassed>=50){
				SetAchievement("ACH_M_PORTALPASSED_50");
			}
		}

		if((string)achievements["ACH_M_PORTALPASSED_100"] ==  strNotReached){
			PlayerInfo playerInfo = GameLogic.GetInstance().GetPlayer();
			if(playerInfo!=null && GameLogic.GetInstance().IsMultiplayerMatch() && playerInfo.portalPassed>=100){
				SetAchievement("ACH_M_PORTALPASSED_100");
			}
		}

		

			// Barrel counts come from CurrentBarrelsCollected, which MatchStarted zeroes, so these
			// thresholds count within a single match.
			if((string)achievements["ACH_M_BARRELS_1000"] == strNotReached){
				if(GameLogic.GetInstance().IsMultiplayerMatch()  && GetInstance().GetStatInt("CurrentBarrelsCollected")>=1000){
					SetAchievement("ACH_M_BARRELS_1000");
				}
			}
		
			if((string)achievements["ACH_M_BARRELS_5000"] == strNotReached ){
				if(GameLogic.GetInstance().IsMultiplayerMatch()  && GetInstance().GetStatInt("CurrentBarrelsCollected")>=5000){
					SetAchievement("ACH_M_BARRELS_5000");
				}
			}
		
			if((string)achievements["ACH_M_BARRELS_10000"] == strNotReached ){
				if(GameLogic.GetInstance().IsMultiplayerMatch()  && GetInstance().GetStatInt("CurrentBarrelsCollected")>=10000){
					SetAchievement("ACH_M_BARRELS_10000");
				}
			}
		
		
		
			
	}
	
	/// <summary>
	/// Message handlers for one-off achievements; the guard makes a repeat call do nothing instead
	/// of reaching SetAchievement's repeat log.
	/// </summary>
	void OnUserPressedStart ()
	{
		if((string)achievements["ACH_GAME_STARTED"] == strNotReached){
			SetAchievement("ACH_GAME_STARTED");
		}
	}

	void OnUserAddedHighscores ()
	{
		if((string)achievements["ACH_ADDED_HIGHSCORES"] == strNotReached){
			SetAchievement("ACH_ADDED_HIGHSCORES");
		}
	}
	
	void OnUserUsedSpecial ()
	{
		if((string)achievements["ACH_SPECIAL_USED"] == strNotReached){
			SetAchievement("ACH_SPECIAL_USED");
		}
	}
	
	void OnUserLookedCredits ()
	{
		if((string)achievements["ACH_CREDITS_LOOKED"] == strNotReached){
			SetAchievement("ACH_CREDITS_LOOKED");
		}
	}


	
	/// <summary>
	/// Always marks the name Reached, adding it if unknown. A name already Reached, or absent (the
	/// cast gives null, which differs from strNotReached), logs the repeat message instead of the
	/// unlock one.
	/// </summary>
	protected virtual void SetAchievement(string achName){

		if((string)achievements[achName] != strNotReached){
			Debug.Log("Achievement: " + achName + " called more than one time");
		}else{
			Debug.Log("Achievement: " + achName + " unlocked");
		}
		achievements[achName] = strReached;

	}


	/// <summary>
	/// delay moves the start back: Network.time 100 with delay 2 stores 98, so the match is timed
	/// from two seconds earlier. A result of exactly zero would look to LateUpdate like no match
	/// started. Nothing is saved here; MatchStopped saves.
	/// </summary>
	public virtual void MatchStarted (float delay)
	{
		timeGameStarted = (float)Network.time - delay;
		SetStatFloat("CurrentGameTime",0.0f);
		SetStatInt("CurrentBarrelsCollected", 0);
		SetStatInt("CurrentScores",0);
		SetStatInt("CurrentMoney",0);
		SetStatInt("CurrentRobotEquipped_0", 0);
		SetStatInt("CurrentRobotEquipped_1", 0);
		SetStatInt("CurrentRobotEquipped_2", 0);
		SetStatInt("CurrentRobotEquipped_3", 0);
		SetStatInt("CurrentRobotEquipped_4", 0);
		SetStatInt("CurrentRobotEquipped_5", 0);
		SetStatInt("CurrentRobotEquipped_6", 0);
		SetStatInt("CurrentRobotEquipped_7", 0);
		SetStatInt("CurrentRobotEquipped_8", 0);
		SetStatInt("CurrentRobotEquipped_9", 0);
		SetStatInt("CurrentRobotEquipped_10", 0);
		SetStatInt("CurrentRobotEquipped_11", 0);
		SetStatInt("CurrentRobotEquipped_12", 0);

		SetStatInt("CurrentRobotsKilled", 0);
		SetStatInt("CurrentRobotsLost", 0);
		SetStatInt("CurrentRobotsPassed", 0);



		// Single-player and multiplayer starts are counted separately.
		if(!GameLogic.GetInstance().IsMultiplayerMatch()){
			AddStatInt("SumMatches",1);
		}else{
			AddStatInt("SumMatchesMultiplayer",1);
		}



		// Scene names must match exactly; any other scene, such as Tutorial, bumps only the match
		// counter above.
		if(Application.loadedLevelName == "level_1"){
			AddStatInt("SumLevel1Played",1);
		}
		if(Application.loadedLevelName == "level_2"){
			AddStatInt("SumLevel2Played",1);
		}
		if(Application.loadedLevelName == "level_3"){
			AddStatInt("SumLevel3Played",1);
		}
		if(Application.loadedLevelName == "level_4"){
			AddStatInt("SumLevel4Played",1);
		}

		if(Application.loadedLevelName == "level_5"){
			AddStatInt("SumLevel5Played",1);
		}
		if(Application.loadedLevelName == "level_6"){
			AddStatInt("SumLevel6Played",1);
		}
		if(Application.loadedLevelName == "level_7"){
			AddStatInt("SumLevel7Played",1);
		}
		if(Application.loadedLevelName == "level_8"){
			AddStatInt("SumLevel8Played",1);
		}

		if(Application.loadedLevelName == "level_9"){
			AddStatInt("SumLevel9Played",1);
		}
		if(Application.loadedLevelName == "level_10"){
			AddStatInt("SumLevel10Played",1);
		}
		if(Application.loadedLevelName == "level_11"){
			AddStatInt("SumLevel11Played",1);
		}
		if(Application.loadedLevelName == "level_12"){
			AddStatInt("SumLevel12Played",1);
		}



		// Arenas group four levels each, 1 to 4, 5 to 8 and 9 to 12, so level_6 adds to both
		// SumLevel6Played and SumArena2Played.
		if(Application.loadedLevelName =="level_1" || Application.loadedLevelName =="level_2" || Application.loadedLevelName =="level_3" ||  Application.loadedLevelName =="level_4" ){
			AddStatInt("SumArena1Played",1);
		}

		if(Application.loadedLevelName =="level_5" || Application.loadedLevelName =="level_6" || Application.loadedLevelName =="level_7" ||  Application.loadedLevelName =="level_8" ){
			AddStatInt("SumArena2Played",1);
		}

		if(Application.loadedLevelName =="level_9" || Application.loadedLevelName =="level_10" || Application.loadedLevelName =="level_11" ||  Application.loadedLevelName =="level_12" ){
			AddStatInt("SumArena3Played",1);
		}
		
	}
	
	/// <summary>
	/// Duration runs from the MatchStarted stamp to now on the same Network.time clock and is added
	/// to both time totals. Win and loss counts need a player: gameWon 1 is a win and any other
	/// value a loss. Saving happens last, so every increment above reaches storage.
	/// </summary>
	public virtual void  MatchStopped ()
	{
		timeGameNeeded = (float)Network.time - timeGameStarted;

		AddStatFloat("SumGameTime", timeGameNeeded);
		AddStatFloat("CurrentGameTime", timeGameNeeded);
		

		PlayerInfo playerInfo = GameLogic.GetInstance().GetPlayer();
		if(playerInfo!=null){
			if(playerInfo.gameWon==1){
				AddStatInt("SumMatchesWon",1);
                // The multiplayer win total rises before the ACH_M_WON checks below, so the tenth
                // win itself unlocks ACH_M_WON_10.
                if (GameLogic.GetInstance().IsMultiplayerMatch())
                {
                    AddStatInt("SumMatchesMultiplayerWon", 1);
                }
			}else{
				AddStatInt("SumMatchesLost",1);
			}
		}		
		
        if ((string)achievements["ACH_M_WON_10"] == strNotReached)
        {
            if (GameLogic.GetInstance().IsMultiplayerMatch() && GetInstance().GetStatInt("SumMatchesMultiplayerWon") >= 10)
            {
                SetAchievement("ACH_M_WON_10");
            }
        }

        if ((string)achievements["ACH_M_WON_50"] == strNotReached)
        {
            if (GameLogic.GetInstance().IsMultiplayerMatch() && GetInstance().GetStatInt("SumMatchesMultiplayerWon") >= 50)
            {
                SetAchievement("ACH_M_WON_50");
            }
        }

        if ((string)achievements["ACH_M_WON_100"] == strNotReached)
        {
            if (GameLogic.GetInstance().IsMultiplayerMatch() && GetInstance().GetStatInt("SumMatchesMultiplayerWon") >= 100)
            {
                SetAchievement("ACH_M_WON_100");
            }
        }

		// Strict bound: a match of 300 s or more misses it. A win under 300 s outside Tutorial
		// also meets the 10-minute check below, so both unlock together.
		if((string)achievements["ACH_5MIN_MATCH"] == strNotReached){
			if(timeGameNeeded<300 && Application.loadedLevelName!="Tutorial"){
					




				playerInfo = GameLogic.GetInstance().GetPlayer();
				if(playerInfo!=null && playerInfo.gameWon==1 && playerInfo.matchFinished){
					SetAchievement("ACH_5MIN_MATCH");
				}

			}
		}

		if((string)achievements["ACH_10MIN_MATCH"] == strNotReached){
			if(timeGameNeeded<600 && Application.loadedLevelName!="Tutorial"){
					


				playerInfo = GameLogic.GetInstance().GetPlayer();
				if(playerInfo!=null && playerInfo.gameWon==1 && playerInfo.matchFinished){
					SetAchievement("ACH_10MIN_MATCH");
				}					

			}
		}

		// Arena achievements are tied to the last level of each group: level_4, level_8 and
		// level_12.
		if((string)achievements["ACH_WIN_FIRST_ARENA"] == strNotReached){

				


				playerInfo = GameLogic.GetInstance().GetPlayer();
				if(playerInfo!=null && playerInfo.gameWon==1 && playerInfo.matchFinished && Application.loadedLevelName=="level_4"){
					SetAchievement("ACH_WIN_FIRST_ARENA");
				}					


		}

		if((string)achievements["ACH_WIN_SECOND_ARENA"] == strNotReached){

				


				playerInfo = GameLogic.GetInstance().GetPlayer();
				if(playerInfo!=null && playerInfo.gameWon==1 && playerInfo.matchFinished && Application.loadedLevelName=="level_8"){
					SetAchievement("ACH_WIN_SECOND_ARENA");
				}					


		}

		if((string)achievements["ACH_WIN_ALL_ARENA"] == strNotReached){

				


				playerInfo = GameLogic.GetInstance().GetPlayer();
				if(playerInfo!=null && playerInfo.gameWon==1 && playerInfo.matchFinished && Application.loadedLevelName=="level_12"){
					SetAchievement("ACH_WIN_ALL_ARENA");
				}					


		}

		// Needs a finished win with at least ten portal passes while the other team, 2 for team 1
		// and 1 otherwise, passed none.
		if((string)achievements["ACH_WIN_10_TO_0"] == strNotReached){

				


				playerInfo = GameLogic.GetInstance().GetPlayer();
				if(playerInfo!=null && playerInfo.gameWon==1 && playerInfo.portalPassed>=10 && playerInfo.matchFinished){
					PlayerInfo opponentInfo = GameLogic.GetInstance().GetPlayer(playerInfo.teamNumber==1?2:1);
					if(opponentInfo.portalPassed == 0){
						SetAchievement("ACH_WIN_10_TO_0");
					}
				}					

				
		}
		

		SaveStatsInRegistry();
		

	}

	

	/// <summary>
	/// The server ignores this; a client counts a quit if a match start was recorded. Nothing here
	/// saves, so the count is stored only at the next SaveStatsInRegistry.
	/// </summary>
	void  OnDisconnectedFromServer (NetworkDisconnection info)
	{
		if(Network.isServer){
			return;
		}
		
		if(timeGameStarted>0){
			AddStatInt("SumMatchesQuit",1);
		}
	}
	
	/// <summary>
	/// Counts a quit when a remote player leaves after a match start was recorded, also unsaved
	/// until the next SaveStatsInRegistry.
	/// </summary>
	void  OnPlayerDisconnected (NetworkPlayer player)
	{
		if(timeGameStarted>0){
			AddStatInt("SumMatchesQuit",1);
		}
	}
}

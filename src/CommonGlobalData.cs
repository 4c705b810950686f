/*
 * Holds the player's settings and progress in one persistent singleton, reading them from
 * PlayerPrefs in Start and writing them back whenever a setter runs. Each setter changes one field
 * of the shared PodUserData. SaveUserData then writes every field to PlayerPrefs and sends
 * OnChangingUserData to all active GameObjects, so listeners react to the new values. This
 * component is one of those listeners and applies quality and screen mode itself. Start must load
 * the data before it configures the master server and NAT facilitator, because their addresses and
 * ports come from that data.
 */
using UnityEngine;

public class CommonGlobalData : MonoBehaviour{
	
	public string version = "";
	/// <summary>
	/// Start appends _Demo when the game runs as a demo, so demo and full builds carry different
	/// game type strings.
	/// </summary>
	public string uniqueGameType = "BELVONOR_POD_1_1";
	public bool skipToMainMenu = false;
	public Transform prefabInvisiblePlayer;
	public Transform prefabEquip;
	public Transform prefabGameOver;
	public Transform prefabHighscores;
	public Transform prefabIngame;
	public Transform prefabMainMenu;
	public Transform prefabAskUser;
    public Transform prefabCredits;
    public Transform prefabMultiplayer; 
    public Transform prefabMultiplayerHost; 
    public Transform prefabMultiplayerLobby; 
    public Transform prefabOptions;
    public Transform prefabPopup;
    public Transform prefabSingleplayer;
    public Transform prefabPopupRobotInfo;
    public Transform prefabPopupUpgradeInfo;
    public Transform prefabPressStart;
    public Transform prefabShowEquipment;
    public Transform prefabShowScoreWhenDead;
    public Transform prefabUprade;

	/// <summary>
	/// Set by the first Awake; GetInstance returns null until then.
	/// </summary>
	static private CommonGlobalData instance;
	
	public bool debugSetFullverion;
	public bool demoMode;
	
	/// <summary>
	/// The single settings record that every getter reads and every setter changes; LoadUserData
	/// overwrites its fields from PlayerPrefs.
	/// </summary>
	private PodUserData myData = new PodUserData();

	private bool loadedUserData = false;
	
	
	/// <summary>
	/// The object is marked to survive scene loads before the check; a second instance logs an
	/// error and destroys only this component, so the first one stays registered.
	/// </summary>
	private void Awake(	) {
		DontDestroyOnLoad(this.gameObject);
		if(instance != null) {
			Debug.LogError("Cannot have two instances of singleton. Self destruction in 3...");
			Destroy(this);
			return;
		}
		instance = this;
	}
	
	
	// Use this for initialization
	void Start () {
		// Loading must come first because the network settings below read the server IPs and ports
		// it fills in, including the defaults it substitutes for empty or zero values.
		loadedUserData = LoadUserData();
		// When a root object with this name exists, the nickname becomes the current user's name,
		// or a fixed demo name if there is no user, and is saved.
		if(GameObject.Find("/MuseConfig") != null) {
			SetNickname(MuseBase.MuseGames.User == null ? "MuseUserDemo" : MuseBase.MuseGames.User.Name);
		}
		// IsGameDemoVersion is virtual, so a subclass can decide demo mode here instead of the
		// demoMode field.
		if(IsGameDemoVersion()) {
			uniqueGameType += "_Demo";
		}
		// NAT punch-through is used only when the machine has no public address.
		Network.useNat = !Network.HavePublicAddress();
		MasterServer.ipAddress = myData.masterServerIP;
		MasterServer.port = myData.masterServerPort;
		MasterServer.dedicatedServer = true;
		Network.natFacilitatorIP = myData.facilitatorServerIP;
		Network.natFacilitatorPort = myData.facilitatorServerPort;
	}
	
	public static CommonGlobalData GetInstance() {
		return instance;
	}
	
	public virtual string GetVersion(){
		return version;
	}

	
	public virtual void OnSetDemoVersion(){
		demoMode = true;
	}
	

	public virtual bool IsGameDemoVersion(){
		return demoMode;
	}
	
	public void ShowInfoPopup(string text) {
		Object popup;
		GameObject popupGO;
		// The popup is created at the origin and resolved to its GameObject; OnSetInfo is then
		// broadcast with the text to it and its children, so a receiver there must display the
		// message.
		popup = Instantiate(prefabPopup, Vector3.zero, Quaternion.identity);
		popupGO = ObjectToGameObject(popup);
		popupGO.BroadcastMessage("OnSetInfo", text);
	}
	
	/// <summary>
	/// Receives the broadcast from LoadUserData and SaveUserData. Quality is applied every time,
	/// but the screen mode changes only when width, height, refresh rate or fullscreen differ from
	/// the current values, so unrelated saves cause no resolution switch.
	/// </summary>
	private void OnChangingUserData(PodUserData data) {
		QualitySettings.currentLevel = data.quality;
    	int width = data.screenWidth;
		int height = data.screenHeight;
		bool fullscreen = data.fullscreen;
    	int refreshRate = data.screenRefreshRate;
	    Resolution res  = Screen.currentResolution;
		if(  res.width != width
          || res.height != height
          || res.refreshRate != refreshRate
          || Screen.fullScreen != fullscreen) {
            Screen.SetResolution (width, height, fullscreen, refreshRate);
		}
	}
	
	/// <summary>
	/// Like every setter below, this changes one field and calls SaveUserData, which writes all
	/// fields and re-broadcasts; any change therefore also reapplies quality and may reapply screen
	/// settings.
	/// </summary>
	public void SetLanguage (Language language){		
		myData.language = language;		
		SaveUserData();
	}
	
	public Language GetLanguage(){
		return myData.language;
	}
	
	public void SetNickname(string nickname){		
		myData.nickname = nickname;		
		SaveUserData();
	}
	
	public string GetNickname(){
		return myData.nickname;
	}
	
	public void SetGameID(int gameID){		
		myData.gameID = gameID;		
		SaveUserData();
	}
	
	public int GetGameID(){
		return myData.gameID;
	}
	
	public void SetGameQuality (QualityLevel quality){		
		myData.quality = quality;		
		SaveUserData();
	}
	
	public QualityLevel GetGameQuality() {		
		return myData.quality;		
	}
	
	/// <summary>
	/// Stores width, height and refresh rate only; fullscreen is left unchanged and is set through
	/// SetGameFullscreen.
	/// </summary>
	public void SetGameResolution (Resolution resolution){		
		myData.screenWidth = resolution.width;
		myData.screenHeight = resolution.height;
		myData.screenRefreshRate = resolution.refreshRate;
		SaveUserData();
	}
	
	public void SetGameFullscreen (bool fullscreen){		
		myData.fullscreen = fullscreen;		
		SaveUserData();
	}
	
	public bool GetGameFullscreen() {		
		return myData.fullscreen;		
	}
	
	
	public void SetGameSoundVolume (int soundVolume){		
		myData.soundVolume = soundVolume;		
		SaveUserData();
	}
	
	public int GetGameSoundVolume() {		
		return myData.soundVolume;		
	}
	
	public void SetGameMusicVolume (int musicVolume){		
		myData.musicVolume = musicVolume;		
		SaveUserData();
	}
	
	public int GetGameMusicVolume() {		
		return myData.musicVolume;		
	}
	
	
	/// <summary>
	/// Progress only moves forward. The level is stored as a word and compared by its ID: with
	/// Event stored (ID 2), SetSinglePlayerLevel(3) stores Execution and saves, while
	/// SetSinglePlayerLevel(1) changes nothing and skips the save.
	/// </summary>
	public void SetSinglePlayerLevel (int level){		
		if (ConvertLevelStringToID(myData.level) < level){
			myData.level = ConvertLevelIDToString(level);
			SaveUserData();
		}
	}
	
	public int GetSinglePlayerLevel() {		
		return ConvertLevelStringToID(myData.level);		
	}
	
	public void SetAutoConnect (bool auto){		
		myData.autoConnect = auto;		
		SaveUserData();
	}
	
	public bool GetAutoConnect() {		
		return myData.autoConnect;		
	}
	
	public void SetMasterServerIP(string masterServerIP){		
		myData.masterServerIP = masterServerIP;		
		SaveUserData();
	}
	
	public string GetMasterServerIP() {	
		return myData.masterServerIP;		
	}

	public void SetFacilitatorServerIP(string facilitatorServerIP){		
		myData.facilitatorServerIP = facilitatorServerIP;		
		SaveUserData();
	}
	
	public string GetFacilitatorServerIP() {	
		return myData.facilitatorServerIP;		
	}
	
	public void SetConnectionTesterServerIP(string connectionTesterServerIP){		
		myData.connectionTesterServerIP = connectionTesterServerIP;		
		SaveUserData();
	}
	
	public string GetConnectionTesterServerIP() {	
		return myData.connectionTesterServerIP;		
	}
	
	
	public void SetMasterServerPort(int masterServerPort){		
		myData.masterServerPort = masterServerPort;		
		SaveUserData();
	}
	
	public int GetMasterServerPort() {	
		return myData.masterServerPort;		
	}

	public void SetFacilitatorServerPort(int facilitatorServerPort){		
		myData.facilitatorServerPort = facilitatorServerPort;		
		SaveUserData();
	}
	
	public int GetFacilitatorServerPort() {	
		return myData.facilitatorServerPort;		
	}
	
	public void SetConnectionTesterServerPort(int connectionTesterServerPort){		
		myData.connectionTesterServerPort = connectionTesterServerPort;		
		SaveUserData();
	}
	
	public int GetConnectionTesterServerPort() {	
		return myData.connectionTesterServerPort;		
	}
	
	
	public void SetStats(string stats){		
		myData.stats = stats;		
		SaveUserData();
	}
	
	public string GetStats() {	
		return myData.stats;		
	}
	
	/// <summary>
	/// Fills myData from PlayerPrefs, substitutes defaults, then broadcasts the result; it returns
	/// true in every case.
	/// </summary>
	public bool LoadUserData() {
		string lang;
		// An empty language key is treated as a first run. The in-memory defaults are written out
		// first, and any value under language_inno is copied to language and that key deleted.
		if(PlayerPrefs.GetString("language") == "") {
			SaveUserData();
			if(PlayerPrefs.GetString("language_inno") != "") {
				lang = PlayerPrefs.GetString("language_inno");
				PlayerPrefs.SetString("language", lang);
				PlayerPrefs.DeleteKey("language_inno");
			}
		}
		
		// Only German and French are recognised; any other string, including an empty one, becomes
		// English. SaveDataToHardDisc writes the enum name, which matches these cases on the next
		// load.
		switch (PlayerPrefs.GetString("language")){
			case "German"		: 	myData.language= Language.German;break;
			case "French"		: 	myData.language= Language.French;break;
			default				: 	myData.language= Language.English;break;
		}	
		myData.nickname = PlayerPrefs.GetString("nickname");
		// PlayerPrefs.GetInt returns 0 for a missing key, so unset integers load as 0, and flags
		// stored as 1 or 0 load as false.
		myData.gameID = PlayerPrefs.GetInt("gameID");

		// An unknown or missing quality name falls back to Fastest.
		switch (PlayerPrefs.GetString("quality")){
			case "Fast"		: 	myData.quality= QualityLevel.Fast;break;
			case "Simple"		: 	myData.quality= QualityLevel.Simple;break;
			case "Good"		: 	myData.quality= QualityLevel.Good;break;
			case "Beautiful"		: 	myData.quality= QualityLevel.Beautiful;break;
			case "Fantastic"		: 	myData.quality= QualityLevel.Fantastic;break;
			default				: 	myData.quality= QualityLevel.Fastest;break;
		}	
		
		myData.screenWidth= PlayerPrefs.GetInt("screenWidth");
		myData.screenHeight= PlayerPrefs.GetInt("screenHeight");
		myData.screenRefreshRate = PlayerPrefs.GetInt("screenRefreshRate");
		myData.fullscreen= (PlayerPrefs.GetInt("fullscreen") == 1);

		myData.soundVolume = PlayerPrefs.GetInt("soundVolume");
		myData.musicVolume = PlayerPrefs.GetInt("musicVolume");
		
		myData.level = PlayerPrefs.GetString("level");

		myData.autoConnect = PlayerPrefs.GetInt("autoConnect") == 1;
		
		myData.stats = PlayerPrefs.GetString("stats");
		
		myData.masterServerIP = PlayerPrefs.GetString("masterServerIP");
		// Empty server addresses and zero ports are replaced with built-in defaults, so the
		// network setup in Start gets a value even on a first run.
		if(myData.masterServerIP == "") {
			myData.masterServerIP = "203.0.113.10";
		}
		myData.facilitatorServerIP = PlayerPrefs.GetString("facilitatorServerIP");
		if(myData.facilitatorServerIP == "") {
			myData.facilitatorServerIP = "203.0.113.10";
		}
		myData.connectionTesterServerIP = PlayerPrefs.GetString("connectionTesterServerIP");
		if(myData.connectionTesterServerIP == "") {
			myData.connectionTesterServerIP = "203.0.113.10";
		}

		myData.masterServerPort = PlayerPrefs.GetInt("masterServerPort");
		if(myData.masterServerPort == 0) {
			myData.masterServerPort = 12345;
		}
		myData.facilitatorServerPort = PlayerPrefs.GetInt("facilitatorServerPort");
		if(myData.facilitatorServerPort == 0) {
			myData.facilitatorServerPort = 50000;
		}
		myData.connectionTesterServerPort = PlayerPrefs.GetInt("connectionTesterServerPort");
		if(myData.connectionTesterServerPort == 0) {
			myData.connectionTesterServerPort = 50000;
		}
		
		GameObject go;
		// DontRequireReceiver lets objects without OnChangingUserData ignore the message without
		// errors; this object receives it too.
		foreach (Object o in FindObjectsOfType(typeof(GameObject))) {
        	go = (GameObject)o;
				go.SendMessage("OnChangingUserData", myData, SendMessageOptions.DontRequireReceiver);
		}
		return true;
	}
	
	/// <summary>
	/// Persists first, then notifies listeners with the same myData instance, so receivers see the
	/// values just written.
	/// </summary>
	public void SaveUserData() {
		SaveDataToHardDisc();
		
		GameObject go;
		foreach (Object o in FindObjectsOfType(typeof(GameObject))) {
        	go = (GameObject)o;
				go.SendMessage("OnChangingUserData", myData, SendMessageOptions.DontRequireReceiver);
		}
			
	}
	
	/// <summary>
	/// IDs 1 to 13 each have their own word; 0 and any ID outside that range map to NoNo, which
	/// ConvertLevelStringToID reads back as 0.
	/// </summary>
	private string ConvertLevelIDToString (int index){
		switch (index){
		    case 0  		: return "NoNo"; 
			case 1  		: return "Cinderella";
			case 2  		: return "Event";
			case 3  		: return "Execution";
			case 4  		: return "Estrilda";
			case 5  		: return "Waxbill";
			case 6  		: return "Flexible";
			case 7  		: return "Flexion";
			case 8  		: return "Vivid";
			case 9  		: return "Parsing";
			case 10 		: return "Plutophobie";
			case 11 		: return "Sciaphobie";
			case 12 		: return "PeekIsTheBest";
			case 13  		: return "belvonor.com/community";
		
			default   		: return "NoNo";
		}
	}
	/// <summary>
	/// Any string other than the 13 level words, including NoNo and an empty string, gives 0, so
	/// SetSinglePlayerLevel can always raise it.
	/// </summary>
	private int ConvertLevelStringToID(string str){
		switch (str){
		    case "Cinderella"			: return 01;
			case "Event" 				: return 02;
			case "Execution" 			: return 03;
			case "Estrilda" 			: return 04;
			case "Waxbill"  			: return 05;
			case "Flexible" 			: return 06;
			case "Flexion" 				: return 07;
			case "Vivid" 				: return 08; 
			case "Parsing"  			: return 09;
			case "Plutophobie" 			: return 10;
			case "Sciaphobie" 			: return 11;
			case "PeekIsTheBest" 		: return 12;
			case "belvonor.com/community" 		: return 13;
		    default 					: return 00;
		}
	}
		
	/// <summary>
	/// Uses the same keys that LoadUserData reads; enums are stored by name and booleans as 1 or 0.
	/// </summary>
	public void SaveDataToHardDisc() {
		PlayerPrefs.SetString("language", myData.language.ToString());
		PlayerPrefs.SetString("nickname", myData.nickname);
		PlayerPrefs.SetInt("gameID", myData.gameID);
		
		PlayerPrefs.SetString("quality", myData.quality.ToString());
		
		PlayerPrefs.SetInt("screenWidth", myData.screenWidth);
		PlayerPrefs.SetInt("screenHeight", myData.screenHeight);
		PlayerPrefs.SetInt("screenRefreshRate", myData.screenRefreshRate);
		PlayerPrefs.SetInt("fullscreen", myData.fullscreen ? 1 : 0);
		
		PlayerPrefs.SetInt("soundVolume", myData.soundVolume);
		PlayerPrefs.SetInt("musicVolume", myData.musicVolume);
		
		PlayerPrefs.SetString("level", myData.level);

		PlayerPrefs.SetInt("autoConnect", myData.autoConnect ? 1 : 0);
		PlayerPrefs.SetString("stats", myData.stats);
		PlayerPrefs.SetString("masterServerIP", myData.masterServerIP);
		PlayerPrefs.SetString("facilitatorServerIP", myData.facilitatorServerIP);
		PlayerPrefs.SetString("connectionTesterServerIP", myData.connectionTesterServerIP);
		
		PlayerPrefs.SetInt("masterServerPort", myData.masterServerPort);
		PlayerPrefs.SetInt("facilitatorServerPort", myData.facilitatorServerPort);
		PlayerPrefs.SetInt("connectionTesterServerPort", myData.connectionTesterServerPort);
			
	}
	
	/// <summary>
	/// Gives the object this component's instance ID as a temporary unique name, finds it with
	/// GameObject.Find, which searches only active objects, and then restores the original name.
	/// </summary>
	public GameObject ObjectToGameObject(Object obj) {
		string originalName = obj.name;
		obj.name = this.GetInstanceID().ToString();
		GameObject go = GameObject.Find(obj.name);
		go.name = originalName;
		return go;
	}
		
}

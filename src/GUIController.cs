/*
 * Drives the game's menu and HUD screens as a singleton: a name passed to FadeOver picks one of
 * eleven prefabs, which is instantiated under this object while every previous screen is
 * destroyed. A shared alpha, animated by GUIFade coroutines and timed with a real-time delta from
 * Update, is applied in OnPreGUI together with a scaling matrix and skin. A separate background
 * picture on the attached GUI texture is faded in or out in small timed Invoke steps.
 */
using UnityEngine;
using System.Collections;

public class GUIController : MonoBehaviour {
	
	/// <summary>
	/// Set by the first Awake; later copies log an error and destroy their component, so
	/// GetInstance returns that first one.
	/// </summary>
	static GUIController instance;
	
	public float width = 1680f;
	public float height = 1050f;
	
	public Matrix4x4 matrix;
	
	public GUISkin skin;
	
	public Color color;
	/// <summary>
	/// Transparency that OnPreGUI writes into GUI.color; GUIFade moves it between 0 and 1.
	/// </summary>
	public float alpha;
	
	// prefabs:
	public Transform MainMenuP;
	public Transform SingleP;
	public Transform MultiP;
	public Transform HighscoresP;
	public Transform CreateMultiplayerGameP;
	public Transform OptionsP;
	public Transform CreditsP;
	public Transform QuitP;
	public Transform InGameP;
	public Transform GameOverP;
	public Transform MessengerP;
	
	
	/// <summary>
	/// Live copies of the prefabs above; DisableAll destroys each that still exists, and FadeOver
	/// stores the new one in the matching field.
	/// </summary>
	public GameObject MainMenu;
	public GameObject Single;
	public GameObject Multi;
	public GameObject Highscores;
	public GameObject CreateMultiplayerGame;
	public GameObject Options;
	public GameObject Credits;
	public GameObject Quit;
	public GameObject InGame;
	public GameObject GameOver;
	public GameObject Messenger;
	private bool isGuiObjActive = true;
	
	public float FadeDuration = 0.2f;
	
	public float deltaTime;	//damit die Animationen nicht von der Framerate abhaengen
	
	
	float lastUpdateTime;
	
	public static GUIController GetInstance()
	{
		return instance;
	}
	
	void Awake() {
		DontDestroyOnLoad(gameObject);

		if(instance != null) {
			Debug.LogError("Cannot have two instances of singleton. Self destruction in 3...");
			Destroy(this);
			return;
		}
		
		instance = this;
	}
	
	void Start() {
		guiTexture.color = new Color(0.5f, 0.5f, 0.5f, alpha);
		DisableAll();
		
		StartCoroutine(GUIFade(0,1,FadeDuration));
		FadeOver("MainMenu");
				
				
	}
	void Update(){
		// Uses real time rather than Time.deltaTime, so fades keep running when the time scale is
		// changed.
		deltaTime = Time.realtimeSinceStartup - lastUpdateTime;
		lastUpdateTime = Time.realtimeSinceStartup;
	}
	private float bgMainPictureAlpha;
	/// <summary>
	/// Raises the background alpha by 0.02 every 0.02 s and stops once it exceeds 0.5, which takes
	/// about 26 steps from zero.
	/// </summary>
	private void FadeBackgroundPicture(){
		bgMainPictureAlpha += 0.02f;
		guiTexture.color = new Color(0.5f,0.5f,0.5f,bgMainPictureAlpha);
		if(bgMainPictureAlpha > 0.5f){
			CancelInvoke("FadeBackgroundPicture");
		}else{
			Invoke("FadeBackgroundPicture",0.02f);
		}
	}
	
	/// <summary>
	/// Mirror of the fade-in: lowers alpha by 0.02 per step until it drops below 0.01.
	/// </summary>
	private void FadeOutBackgroundPicture(){
		bgMainPictureAlpha -= 0.02f;
		guiTexture.color = new Color(0.5f,0.5f,0.5f,bgMainPictureAlpha);
		if(bgMainPictureAlpha < 0.01f){
			CancelInvoke("FadeOutBackgroundPicture");
		}else{
			Invoke("FadeOutBackgroundPicture",0.02f);
		}
	}
	
	public IEnumerator GUIFade(float start, float end, float length) {
		// t gains deltaTime/length per frame; with length 0.2 and frames of about 0.0167 s that is
		// about 0.083 a frame, so the loop ends in about 12 frames, and alpha is then set exactly
		// to end.
		for (float t = 0.0f; t <= 1.0f; t += deltaTime * (1.0f/length)) {
			alpha = Mathf.Lerp(start, end, t);
			yield return 0;
		}
		alpha = end;
	}
	
	
	/// <summary>
	/// A name stored by SetCallbackGameObject takes priority over the requested one and is cleared,
	/// so it redirects only this one call.
	/// </summary>
	public void FadeOver(string prefabName) {
		StartCoroutine(GUIFade(1, 0, FadeDuration));
		DisableAll();
		
		if(returner != ""){
			prefabName = returner;
			returner = "";
		}

		Transform screen = null;
		
		// Names not listed leave screen null; the second switch then matches nothing, so no new
		// screen appears but the fade-in still starts.
		switch (prefabName){
			case "CreateMultiplayerGame":
				screen = Instantiate(CreateMultiplayerGameP, Vector3.zero, Quaternion.identity) as Transform;
				break;
			case "InGame":
				screen = Instantiate(InGameP, Vector3.zero, Quaternion.identity) as Transform;
				break;
			case "GameOver":
				screen = Instantiate(GameOverP, Vector3.zero, Quaternion.identity) as Transform;
				break;
			case "Quit" :
				screen = Instantiate(QuitP, Vector3.zero, Quaternion.identity) as Transform;
				break;
			case "MainMenu" :
				screen = Instantiate(MainMenuP, Vector3.zero, Quaternion.identity) as Transform;
				break;
			case "Messenger":
				screen = Instantiate(MessengerP, Vector3.zero, Quaternion.identity) as Transform;
				break;
			case "Singleplayer" :
				screen = Instantiate(SingleP, Vector3.zero, Quaternion.identity) as Transform;
				break;
			case "Options" :
				screen = Instantiate(OptionsP, Vector3.zero, Quaternion.identity) as Transform;
				break;
			case "Credits" :
				screen = Instantiate(CreditsP, Vector3.zero, Quaternion.identity) as Transform;
				break;
			case "Highscores" :
				screen = Instantiate(HighscoresP, Vector3.zero, Quaternion.identity) as Transform;
				break;
			case "Multiplayer" :
				screen = Instantiate(MultiP, Vector3.zero, Quaternion.identity) as Transform;
				break;
		}
		
		if (screen != null) {
			// Parenting to this object keeps the screen alive across scene loads along with the
			// controller.
			screen.parent = transform;
		}
		
		switch (prefabName){
			case "CreateMultiplayerGame":
				CreateMultiplayerGame = screen.gameObject;
				break;
			case "InGame":
				InGame = screen.gameObject;
				break;
			case "GameOver":
				GameOver = screen.gameObject;
				break;
			case "Quit" :
				Quit = screen.gameObject;
				break;
			case "MainMenu" :
				MainMenu  = screen.gameObject;
				break;
			case "Messenger":
				Messenger = screen.gameObject;
				break;
			case "Singleplayer" :
				Single = screen.gameObject;
				break;
			case "Options" :
				Options = screen.gameObject;
				break;
			case "Credits" :
				Credits = screen.gameObject;
				break;
			case "Highscores" :
				Highscores = screen.gameObject;
				break;
			case "Multiplayer" :
				Multi = screen.gameObject;
				break;
		}
		
		// The background picture fades in only when the main menu is shown.
		if(prefabName == "MainMenu"){
			Invoke("FadeBackgroundPicture",0.1f);
		}
		
		StartCoroutine(GUIFade(0, 1, FadeDuration));
	}
	
	/// <summary>
	/// Removes every screen and fades both the GUI and the background picture out.
	/// </summary>
	public void FadeOutGUI(){
		DisableAll();
		Invoke("FadeOutBackgroundPicture",0.1f);
		
		StartCoroutine(GUIFade(1, 0, FadeDuration));
	}
	
	public void DisableAll() {
		
		if (MainMenu) {
			Destroy(MainMenu);
		}
		if (Single) {
			Destroy(Single);
		}
		if (Multi) {
			Destroy(Multi);
		}
		if(Highscores){
			Destroy(Highscores);
		}
		if (Options) {
			Destroy(Options);
		}
		if (Credits) {
			Destroy(Credits);
		}
		if (Quit) {
			Destroy(Quit);
		}
		if (CreateMultiplayerGame) {
			Destroy(CreateMultiplayerGame);
		}
		if (InGame) {
			Destroy(InGame);
		}
		if (GameOver) {
			Destroy(GameOver);
		}
		if (Messenger) {
			Destroy(Messenger);
		}
		
		
	}
	
	private string returner = "";
	/// <summary>
	/// Stores a screen name that the next FadeOver will open instead of the one it is given.
	/// </summary>
	public void SetCallbackGameObject(string returner){
		this.returner = returner;
		
	}
	public void OnPreGUI() {
		
		
		//calculate ingame ratio so we can put all assets in display size of 1680*1050:
		float realWidth = Screen.width;
		float realHeight = Screen.height;
		
		float xScale = realWidth / width;
		float yScale = realHeight / height;
		
		// Both axes use the height ratio so the layout keeps its proportions; for a 1280x720
		// screen the scale is about 0.686, making the 1680 layout 1152 px wide.
		Vector2 ratio = new Vector2(yScale,yScale);
		
		// Half of that scaled width; with 1280x720 it is 576, giving an x offset of 640 - 576 = 64
		// to center the layout.
		float x = realHeight * (width / height) / 2;
		Vector2 centerConst = new Vector2(realWidth/2 - x,0);
		
		matrix = Matrix4x4.TRS (
	        new Vector3 (centerConst.x, centerConst.y, 0),
	        Quaternion.identity,
	        new Vector3 (ratio.x, ratio.y, 1)
	    );
	 
	    GUI.matrix = matrix;
		
		//apply GUISkin to all GUI assets functions that come after this
		if (skin != null) {
			GUI.skin = skin;
		}
		//fade in, set alpha
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
		
	}
	
	/// <summary>
	/// For a 720 px high screen the picture is 1152 px wide, and with a 1280 px screen the inset
	/// starts at x = 64.
	/// </summary>
	public void DrawCommonBackground(){
		float screenWidthInZoomedOut = (Screen.height*1.6f);
		float xOffsetZoomedOut = (screenWidthInZoomedOut - Screen.width)/2;
		
		guiTexture.pixelInset = new Rect(-xOffsetZoomedOut,0,screenWidthInZoomedOut,Screen.height);
	}
	/// <summary>
	/// Does nothing unless the messenger screen currently exists.
	/// </summary>
	public void ShowMessage(string msg){
		if (Messenger) {
			Messenger.BroadcastMessage("SetMessage", msg);
		}
	}
	
}

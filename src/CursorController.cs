/*
 * Swaps between two cursor prefabs: the guiTextureP instance while a game runs unpaused, and the
 * onGUIP instance otherwise. The two flags record which one is live, so objects are created and
 * destroyed once per state change rather than every frame.
 */
using UnityEngine;

public class CursorController : MonoBehaviour{
	
	static private CursorController instance;
	public Transform guiTextureP;
	public Transform onGUIP;
	private Transform guiTextureT;
	private Transform onGUIT;
	private bool GUIActive;
	private bool OnGUIActive;
	
	public static CursorController GetInstance() {
			return instance;
	}
		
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
		// Starts in the menu cursor state; the cursor is parented to this persistent object, so it
		// survives scene loads too.
		onGUIT = (Transform)Instantiate(onGUIP, Vector3.zero, Quaternion.identity);
		onGUIT.parent = gameObject.transform;
		if (guiTextureT != null) {
			Destroy(guiTextureT.gameObject);
		}
		OnGUIActive = true;
	}

	// Update is called once per frame
	void Update () {
		if (OnGUIActive && GameLogic.GetInstance().IsGameRunning() && !GameLogic.GetInstance().IsGamePaused()) {
			// The large z gives this GUITexture a high draw order, so it renders above other GUI
			// textures.
			guiTextureT = (Transform)Instantiate(guiTextureP, new Vector3(0.0f, 0.0f, 99999.0f), Quaternion.identity);
			guiTextureT.parent = gameObject.transform;
			if (onGUIT != null) {
				Destroy(onGUIT.gameObject);
			}
			GUIActive = true;
			OnGUIActive = false;
		} else if (GUIActive && (GameLogic.GetInstance().IsGamePaused() || !GameLogic.GetInstance().IsGameRunning())){
			onGUIT = (Transform)Instantiate(onGUIP, Vector3.zero, Quaternion.identity);
			onGUIT.parent = gameObject.transform;
			if (guiTextureT != null) {
				Destroy(guiTextureT.gameObject);
			}
			GUIActive = false;
			OnGUIActive = true;
		}
	}
}

/*
 * Drives the multiplayer menu panel. The panel survives scene loads and sets its button textures.
 * Its auto-connect checkbox mirrors CommonGlobalData and writes changes back to it. The back and
 * find-game handlers fade the panel out and destroy its root. The 0.2 s delay on those destroys
 * equals the fade time in MainMenuFadeEffect.
 */
using UnityEngine;

public class MainMenuMultiplayer : MonoBehaviour {
	public Material fontMaterial;
	Transform checkbox;
	bool bactive = true;
	Texture2D activeTexture;
	Texture2D inactiveTexture;
	Texture2D activeTexture_Over;
	Texture2D inactiveTexture_Over;


	void Awake() {
		// Applies to the whole root hierarchy, so the panel lives until one of the button handlers
		// destroys it.
		DontDestroyOnLoad(transform.root);
		GUIGlobal.TranslateForeground (transform.root);
		
		Texture2D texOrig = (Texture2D)ResourceManager.GetInstance().GetResource("Textures/GUI/Common/BtnMiddle",typeof(Texture2D));
		Texture2D texOver = (Texture2D)ResourceManager.GetInstance().GetResource("Textures/GUI/Common/BtnMiddleOver",typeof(Texture2D));
		var button = (MainMenuButton)transform.Find ("BtnFindGame").gameObject.GetComponent (typeof(MainMenuButton));
		button.origTexture = texOrig;
		button.overTexture = texOver;

		checkbox = transform.Find("ConnectAuto/checkbox");		
		activeTexture = (Texture2D)ResourceManager.GetInstance().GetResource("Textures/GUI/Common/CheckBox_Active",typeof(Texture2D));		
		inactiveTexture = (Texture2D)ResourceManager.GetInstance().GetResource("Textures/GUI/Common/CheckBox_InActive",typeof(Texture2D));		
		activeTexture_Over = (Texture2D)ResourceManager.GetInstance().GetResource("Textures/GUI/Common/CheckBox_Active_Over",typeof(Texture2D));		
		inactiveTexture_Over = (Texture2D)ResourceManager.GetInstance().GetResource("Textures/GUI/Common/CheckBox_InActive_Over",typeof(Texture2D));	
	}
	void Start() {
		// Runs after Awake has loaded the checkbox textures, so the stored setting can pick one.
		bactive = CommonGlobalData.GetInstance().GetAutoConnect ();
		checkbox.guiTexture.texture = bactive ? activeTexture : inactiveTexture;
	}
	void OnAutoCheckboxDown() {
		bactive = !bactive;
		checkbox.guiTexture.texture = bactive ? activeTexture : inactiveTexture;

		CommonGlobalData.GetInstance().SetAutoConnect(bactive);
	}
	/// <summary>
	/// Hover shows the "_Over" variant matching the current state, and OnAutoCheckboxOut restores
	/// the plain one.
	/// </summary>
	void OnAutoCheckboxOver() {
		if(bactive)
			checkbox.guiTexture.texture = activeTexture_Over;
		else
			checkbox.guiTexture.texture = inactiveTexture_Over;
	}
	void OnAutoCheckboxOut() {
		if(bactive)
			checkbox.guiTexture.texture = activeTexture;
		else
			checkbox.guiTexture.texture = inactiveTexture;
	}
	void OnBackBtnDown() {
		// Handled by a fade component on this same GameObject. The broadcast then reaches the
		// parent and all of its descendants.
		SendMessage ("OnSetFade", false);
		transform.parent.gameObject.BroadcastMessage ("OnBlockGUI", true);
		Destroy (transform.root.gameObject, 0.2f);
	}
	void OnFindMultiplayerGameBtnDown()
	{
		HostData data = new HostData();
		
		data.gameType = CommonGlobalData.GetInstance ().uniqueGameType;
		// bool.ToString appends "True" or "False", so names from the editor and from builds
		// differ.
		data.gameName = CommonGlobalData.GetInstance().GetNickname() + Application.isEditor.ToString();
		data.port = Network.player.port;
		data.comment = "0";

		NetworkGame.GetInstance().AddFindMultiplayerGame(data);

		SendMessage("OnSetFade",false);	//hide login screen		
		Destroy (transform.root.gameObject, 0.2f);
	}
	
}

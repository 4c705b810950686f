/*
 * Runs an options menu prefab that survives scene loads. Awake gives normal and hover textures to
 * the menu's buttons, language choices and fullscreen checkbox, which it finds by child path, so
 * renaming a child in the prefab makes Find return null and Awake throws. Start caches the game,
 * graphic and audio panels and shows the game panel first. The three panel handlers then keep
 * exactly one panel active. Closing takes two steps: OnBackBtnDown starts a fade, blocks the GUI
 * and records a time, and Update destroys the whole root on the first frame more than half a
 * second of real time later.
 */
using UnityEngine;


public class MainMenuOptions : MonoBehaviour {
	GameObject  gameSettingsContent;
	GameObject  graphicSettingsContent;
    GameObject audioSettingsContent;
	/// <summary>
	/// Real time (Time.realtimeSinceStartup) of the back press; 0 means no close is pending, and
	/// Update treats it as the idle marker.
	/// </summary>
	float		fTimeStartedMsg;
	/// <summary>
	/// Set together with fTimeStartedMsg so that when the pending timeout ends, Update destroys the
	/// prefab rather than only clearing the timer.
	/// </summary>
	bool		bInvokeDestroyPrefab;



	/*************************************************************************
	*************************************************************************/

	void	Awake () 
	{
		// Marks the root, not just this object, so the whole menu hierarchy persists across scene
		// loads; InvokeDestroyPrefab later removes it explicitly.
		Object.DontDestroyOnLoad(transform.root);
		
		GUIGlobal.TranslateForeground(transform.root);
		
		// prepare resources
		Texture2D texSmallNorm		= (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Common/BtnSmall", typeof(Texture2D));
		Texture2D texSmallOver		= (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Common/BtnSmallOver", typeof(Texture2D));
		Texture2D texMiddleNorm		= (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Common/BtnMiddle", typeof(Texture2D));
		Texture2D texMiddleOver		= (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Common/BtnMiddleOver", typeof(Texture2D));
		Texture2D texVastNorm		= (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Common/BtnVast", typeof(Texture2D));
		Texture2D texVastOver		= (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Common/BtnVastOver", typeof(Texture2D));

		// Each language option has its own flag texture pair, while the plain buttons share the
		// small, middle and vast pairs loaded above.
		Texture2D texFrench			= (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Common/ChooseLanguages_French", typeof(Texture2D));
		Texture2D texFrenchOver		= (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Common/ChooseLanguages_French_Over", typeof(Texture2D));
		Texture2D texEnglish		= (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Common/ChooseLanguages_English", typeof(Texture2D));
		Texture2D texEnglishOver	= (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Common/ChooseLanguages_English_Over", typeof(Texture2D));
		Texture2D texGerman			= (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Common/ChooseLanguages_German", typeof(Texture2D));
		Texture2D texGermanOver		= (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Common/ChooseLanguages_German_Over", typeof(Texture2D));
		Texture2D texSpain			= (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Common/ChooseLanguages_Spain", typeof(Texture2D));
		Texture2D texSpainOver		= (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Common/ChooseLanguages_Spain_Over", typeof(Texture2D));

		// One pair of arrow textures is shared by every left/right stepper in both the audio and
		// graphic panels.
		Texture2D texDecrease		= (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Common/ArrowLeft", typeof(Texture2D));
		Texture2D texDecreaseOver	= (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Common/ArrowLeft_Over", typeof(Texture2D));
		Texture2D texIncrease		= (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Common/ArrowRight", typeof(Texture2D));
		Texture2D texIncreaseOver	= (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Common/ArrowRight_Over", typeof(Texture2D));
		
		
		// prepare button textures
		MainMenuButton		mainMenuButton;

		// back button
		mainMenuButton = (MainMenuButton) transform.Find("BtnBack").gameObject.GetComponent(typeof(MainMenuButton));
		// Each MainMenuButton gets two textures, origTexture for the normal state and overTexture
		// for hover; the back button uses the small size.
		mainMenuButton.origTexture = texSmallNorm;
		mainMenuButton.overTexture = texSmallOver;

		// game options
		mainMenuButton = (MainMenuButton) transform.Find("BtnGameOptions").gameObject.GetComponent(typeof(MainMenuButton));
		// The three tab buttons share the vast pair, so the same Texture2D objects are assigned to
		// several buttons.
		mainMenuButton.origTexture = texVastNorm;
		mainMenuButton.overTexture = texVastOver;

		// graphic options
		mainMenuButton = (MainMenuButton) transform.Find("BtnGraphic").gameObject.GetComponent(typeof(MainMenuButton));
		mainMenuButton.origTexture = texVastNorm;
		mainMenuButton.overTexture = texVastOver;

        // audio options
		mainMenuButton = (MainMenuButton) transform.Find("BtnAudio").gameObject.GetComponent(typeof(MainMenuButton));
		mainMenuButton.origTexture = texVastNorm;
		mainMenuButton.overTexture = texVastOver;

		// apply options options in game options
		mainMenuButton = (MainMenuButton) transform.Find("ContentGameSettings/BtnApplyChanges").gameObject.GetComponent(typeof(MainMenuButton));
		// Apply buttons in the game and graphic panels use the middle size.
		mainMenuButton.origTexture = texMiddleNorm;
		mainMenuButton.overTexture = texMiddleOver;

		// choose language french
		ChooseLanguage chooseLanguage = (ChooseLanguage) transform.Find("ContentGameSettings/ChooseLanguage/French").gameObject.GetComponent(typeof(ChooseLanguage));
		// ChooseLanguage uses the same origTexture/overTexture field pair as MainMenuButton, but
		// takes the language-specific flag textures.
		chooseLanguage.origTexture = texFrench;
		chooseLanguage.overTexture = texFrenchOver;

		// choose language english
		chooseLanguage = (ChooseLanguage) transform.Find("ContentGameSettings/ChooseLanguage/English").gameObject.GetComponent(typeof(ChooseLanguage));
		chooseLanguage.origTexture = texEnglish;
		chooseLanguage.overTexture = texEnglishOver;

		// choose language german
		chooseLanguage = (ChooseLanguage) transform.Find("ContentGameSettings/ChooseLanguage/German").gameObject.GetComponent(typeof(ChooseLanguage));
		chooseLanguage.origTexture = texGerman;
		chooseLanguage.overTexture = texGermanOver;

		// choose language spain
		chooseLanguage = (ChooseLanguage) transform.Find("ContentGameSettings/ChooseLanguage/Spain").gameObject.GetComponent(typeof(ChooseLanguage));
		chooseLanguage.origTexture = texSpain;
		chooseLanguage.overTexture = texSpainOver;

        // decrease sound
        mainMenuButton = (MainMenuButton)transform.Find("ContentAudioSettings/Sound/Left").gameObject.GetComponent(typeof(MainMenuButton));
        // Sound and Music each have a Left/Right pair; Left always takes the decrease arrow and
        // Right the increase arrow.
        mainMenuButton.origTexture = texDecrease;
        mainMenuButton.overTexture = texDecreaseOver;

        // increase sound
        mainMenuButton = (MainMenuButton)transform.Find("ContentAudioSettings/Sound/Right").gameObject.GetComponent(typeof(MainMenuButton));
        mainMenuButton.origTexture = texIncrease;
        mainMenuButton.overTexture = texIncreaseOver;

        // decrease music
        mainMenuButton = (MainMenuButton)transform.Find("ContentAudioSettings/Music/Left").gameObject.GetComponent(typeof(MainMenuButton));
        mainMenuButton.origTexture = texDecrease;
        mainMenuButton.overTexture = texDecreaseOver;

        // increase music
        mainMenuButton = (MainMenuButton)transform.Find("ContentAudioSettings/Music/Right").gameObject.GetComponent(typeof(MainMenuButton));
        mainMenuButton.origTexture = texIncrease;
        mainMenuButton.overTexture = texIncreaseOver;

		// apply graphic options in graphic options
		mainMenuButton = (MainMenuButton) transform.Find("ContentGraphicSettings/BtnApplyChanges").gameObject.GetComponent(typeof(MainMenuButton));
		mainMenuButton.origTexture = texMiddleNorm;
		mainMenuButton.overTexture = texMiddleOver;
		
		// choose fullscreen true
		ChooseFullscreen chooseFullscreen = (ChooseFullscreen) transform.Find("ContentGraphicSettings/Fullscreen/FullscreenCheckBox").gameObject.GetComponent(typeof(ChooseFullscreen));
		// The checkbox needs four textures, active and inactive each with a hover variant, so they
		// are loaded here rather than taken from the button locals.
		chooseFullscreen.activeTexture		= (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Common/CheckBox_Active", typeof(Texture2D));
		chooseFullscreen.inactiveTexture	= (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Common/CheckBox_InActive", typeof(Texture2D));
		chooseFullscreen.activeTexture_Over	= (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Common/CheckBox_Active_Over", typeof(Texture2D));
		chooseFullscreen.inactiveTexture_Over	= (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Common/CheckBox_InActive_Over", typeof(Texture2D));

		// decrease graphic resolution
		mainMenuButton = (MainMenuButton) transform.Find("ContentGraphicSettings/Resolution/Left").gameObject.GetComponent(typeof(MainMenuButton));
		// Resolution and quality steppers follow the same Left = decrease, Right = increase
		// pattern as the audio steppers.
		mainMenuButton.origTexture = texDecrease;
		mainMenuButton.overTexture = texDecreaseOver;

		// increase graphic resolution
		mainMenuButton = (MainMenuButton) transform.Find("ContentGraphicSettings/Resolution/Right").gameObject.GetComponent(typeof(MainMenuButton));
		mainMenuButton.origTexture = texIncrease;
		mainMenuButton.overTexture = texIncreaseOver;

		// decrease graphic quality
		mainMenuButton = (MainMenuButton) transform.Find("ContentGraphicSettings/Quality/Left").gameObject.GetComponent(typeof(MainMenuButton));
		mainMenuButton.origTexture = texDecrease;
		mainMenuButton.overTexture = texDecreaseOver;

		// increase graphic quality
		mainMenuButton = (MainMenuButton) transform.Find("ContentGraphicSettings/Quality/Right").gameObject.GetComponent(typeof(MainMenuButton));
		mainMenuButton.origTexture = texIncrease;
		mainMenuButton.overTexture = texIncreaseOver;
	}
	

	/*************************************************************************
	*************************************************************************/

	void	Start () 
	{
		// Cached so the panel handlers can switch panels without searching again; those handlers
		// need Start to have run first, otherwise these fields are still null.
		gameSettingsContent		= transform.Find("ContentGameSettings").gameObject;
		graphicSettingsContent	= transform.Find("ContentGraphicSettings").gameObject;
        audioSettingsContent    = transform.Find("ContentAudioSettings").gameObject;
		
		// The game panel is the default view, and SetActiveRecursively switches every descendant
		// of each panel along with it.
		gameSettingsContent.SetActiveRecursively(true);
		graphicSettingsContent.SetActiveRecursively(false);
        audioSettingsContent.SetActiveRecursively(false);
	}

	
	/*************************************************************************
	*************************************************************************/

	void	Update () 
	{
		// Fires once the back press is more than 0.5 s of real time old. realtimeSinceStartup
		// keeps counting while Time.timeScale is 0. Example: a press at 12.0 destroys the menu on
		// the first frame after 12.5.
		if (fTimeStartedMsg > 0.0f && Time.realtimeSinceStartup - fTimeStartedMsg > 0.5f)
		{
			if (bInvokeDestroyPrefab)
				InvokeDestroyPrefab();
				
			// Clearing both fields makes the block run only once; with the timestamp back at 0,
			// the condition above stays false.
			fTimeStartedMsg = 0.0f;
			bInvokeDestroyPrefab = false;
		}
	}
	
	
	/*************************************************************************
	*************************************************************************/

	void	OnBackBtnDown()
	{
		// fade
		SendMessage("OnSetFade", false);
		
		// Broadcasts to the parent's whole subtree so GUI elements such as MainMenuText and
		// MessengerOnDown ignore input during the fade; this needs the object to have a parent.
		transform.parent.gameObject.BroadcastMessage("OnBlockGUI", true);
		
		// hide ourself
		bInvokeDestroyPrefab = true;
		// Starting the timer hands the actual destroy to Update, so the fade has half a second to
		// play before the root disappears.
		fTimeStartedMsg = Time.realtimeSinceStartup;
	}
	

	/*************************************************************************
	*************************************************************************/

	void	OnGameOptionsDown()
	{
		// Each handler sets all three panels explicitly, so the result does not depend on which
		// panel was visible before.
		gameSettingsContent.SetActiveRecursively(true);
		graphicSettingsContent.SetActiveRecursively(false);
        audioSettingsContent.SetActiveRecursively(false);
	}
	

	/*************************************************************************
	*************************************************************************/

	void	OnGraphicOptionsDown()
	{
		gameSettingsContent.SetActiveRecursively(false);
		graphicSettingsContent.SetActiveRecursively(true);
        audioSettingsContent.SetActiveRecursively(false);
	}

    /*************************************************************************
	*************************************************************************/

    void OnAudioOptionsDown()
    {
        gameSettingsContent.SetActiveRecursively(false);
        graphicSettingsContent.SetActiveRecursively(false);
        audioSettingsContent.SetActiveRecursively(true);
    }


	/*************************************************************************
	*************************************************************************/

	void	InvokeDestroyPrefab()
	{
		// Destroying the root removes the menu and all its panels, undoing the DontDestroyOnLoad
		// set in Awake.
		Object.Destroy(transform.root.gameObject);
	}
	
	
}

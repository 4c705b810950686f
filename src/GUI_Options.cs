/*
 * Holds the option-menu widgets for quality, resolution and sound volume, plus the in-game robot
 * equip menu. Each is driven by handlers that other components call by name through SendMessage.
 * Each option widget keeps an index or percentage, steps it on Next/Prev, pushes the change to the
 * engine or CommonGlobalData, and writes the result into its guiText. EquipMenu builds one icon
 * button per allowed robot ID, follows the current robot on screen, tints items by affordability,
 * and buys or refunds through GameLogic. It destroys its parent object when a choice is made.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChooseQuality : MonoBehaviour
{
	/// <summary>
	/// Index 0–5 into q, matching the QualityLevel order. It stays in step with QualitySettings
	/// only while changes go through the handlers below.
	/// </summary>
	int qualityLevel;
	public string[] q;
	int currentQualityLevel = -1;
	void Start()
	{
		// If the engine level matches no case, qualityLevel stays 0.
		switch (QualitySettings.currentLevel)
		{
			case QualityLevel.Fastest:
				qualityLevel = 0;
				break;
			case QualityLevel.Fast:
				qualityLevel = 1;
				break;
			case QualityLevel.Simple:
				qualityLevel = 2;
				break;
			case QualityLevel.Good:
				qualityLevel = 3;
				break;
			case QualityLevel.Beautiful:
				qualityLevel = 4;
				break;
			case QualityLevel.Fantastic:
				qualityLevel = 5;
				break;
		}
		currentQualityLevel = qualityLevel;
		// q must hold at least six locale keys; each is replaced in place by its translated text.
		q[0] = Locale.GetInstance().Get(q[0]);
		q[1] = Locale.GetInstance().Get(q[1]);
		q[2] = Locale.GetInstance().Get(q[2]);
		q[3] = Locale.GetInstance().Get(q[3]);
		q[4] = Locale.GetInstance().Get(q[4]);
		q[5] = Locale.GetInstance().Get(q[5]);
		guiText.text = q[currentQualityLevel];
	}
	
	void OnNextQuality()
	{
		// At the top level, only the label is refreshed and the engine is left unchanged.
		if (qualityLevel < 5)
		{
			qualityLevel += 1;
			QualitySettings.IncreaseLevel();
			// Stores the engine's level after the step, not the local index.
			CommonGlobalData.GetInstance().SetGameQuality(QualitySettings.currentLevel);
		}
		guiText.text = q[qualityLevel];
		
	}
	
	void OnPrevQuality()
	{
		if (qualityLevel > 0)
		{
			qualityLevel -= 1;
			QualitySettings.DecreaseLevel();
			CommonGlobalData.GetInstance().SetGameQuality(QualitySettings.currentLevel);
		}
		guiText.text = q[qualityLevel];
		
	}
}

public class ChooseResolution : MonoBehaviour
{
	/// <summary>
	/// These initializers read Screen when the component is created, before Start runs.
	/// </summary>
	private bool fullscreen = Screen.fullScreen;
	Resolution[] allResolutions = Screen.resolutions;
	int currentIndex = -1;
	string resStr = "";
	
	void Start()
	{
		// The loop keeps the last entry matching the current size and refresh rate.
		for (int i = 0; i < allResolutions.Length; i++)
		{
			Resolution res = allResolutions[i];
			if ((res.width == Screen.width) &&(res.height == Screen.height))
			{
				if (res.refreshRate == Screen.currentResolution.refreshRate)
				{
					currentIndex = i;
				}
			}
		}
		// If no entry matches, the label shows the actual screen mode, but index 0 is selected.
		// Applying without stepping then switches to resolutions[0].
		if (currentIndex == -1)
		{
			currentIndex = 0;
			resStr = Screen.width.ToString() + "x" + Screen.height.ToString() + "@" + Screen.currentResolution.refreshRate.ToString();
		}
		else
		{
			Resolution res = allResolutions[currentIndex];
			resStr = res.width.ToString() + "x" + res.height.ToString() + "@" + res.refreshRate.ToString();
		}

		guiText.text = resStr;
	}
	
	void OnNextResolution()
	{
		// Stepping stops at the list ends and does not wrap.
		if (currentIndex < allResolutions.Length - 1)
		{
			currentIndex += 1;
			Resolution res = allResolutions[currentIndex];
			resStr = res.width.ToString() + "x" + res.height.ToString() + "@" + res.refreshRate.ToString();
			guiText.text = resStr;
		}
	}
	
	void OnPrevResolution()
	{
		if (currentIndex > 0)
		{
			currentIndex -= 1;
			Resolution res = allResolutions[currentIndex];
			resStr = res.width.ToString() + "x" + res.height.ToString() + "@" + res.refreshRate.ToString();
			guiText.text = resStr;
		}
	}
	
	/// <summary>
	/// Applies the entry currently shown, using the fullscreen flag toggled by OnSetFullscreen.
	/// </summary>
	void OnApplyGameSettings()
	{	
		Resolution res = allResolutions[currentIndex];
		Screen.SetResolution(res.width, res.height, fullscreen, res.refreshRate);
		CommonGlobalData.GetInstance().SetGameResolution(res);		
		// Notifies every active GameObject; with DontRequireReceiver, objects without an
		// OnChangedScreenResolution handler are skipped silently.
		foreach (GameObject go in FindObjectsOfType(typeof(GameObject)))
			go.SendMessage("OnChangedScreenResolution", SendMessageOptions.DontRequireReceiver);
	}

	void OnSetFullscreen()
	{
		fullscreen = !fullscreen;
	}		
}

public class ChooseSoundVolume : MonoBehaviour
{
	/// <summary>
	/// Volume in percent, kept within 0–100 in steps of 10 from the stored value. For example, a
	/// stored 95 becomes 100 after Next, because 105 is clamped.
	/// </summary>
	int inPercents = 100;
	
	void Start()
	{
		inPercents = CommonGlobalData.GetInstance().GetGameSoundVolume();
		SoundController.GetInstance().SetSoundVolume(inPercents);
		guiText.text = inPercents.ToString() + "%";
	}			
	
	void OnNextSoundVolume()
	{
		inPercents += 10;
		if (inPercents > 100)
			inPercents = 100;
		// Writes to CommonGlobalData only when the value changed, such as when not already pinned
		// at a limit.
		if (CommonGlobalData.GetInstance().GetGameSoundVolume() != inPercents)
			CommonGlobalData.GetInstance().SetGameSoundVolume(inPercents);
		SoundController.GetInstance().SetSoundVolume(inPercents);
		guiText.text = inPercents.ToString() + "%";
	}		
	
	void OnPrevSoundVolume()
	{
		inPercents -= 10;
		if (inPercents < 0)
			inPercents = 0;
		if (CommonGlobalData.GetInstance().GetGameSoundVolume() != inPercents)
			CommonGlobalData.GetInstance().SetGameSoundVolume(inPercents);
		SoundController.GetInstance().SetSoundVolume(inPercents);
		guiText.text = inPercents.ToString() + "%";
	}		
}

public class EquipMenu : MonoBehaviour
{	
	public GameObject currentRobot;
	public Vector3 offset3;
	/// <summary>
	/// Set by OnSetTeam. It selects the base object, the flying-robot flags and the player whose
	/// flags are read.
	/// </summary>
	private int teamNumber;
	private GameObject basis = null;
	/// <summary>
	/// Fetched lazily in OnUpgradeLogicChanged. Proceed, OverProceed and OnSetRobotEquipState need
	/// it already set.
	/// </summary>
	private UpgradeLogic upgradeLogic = null;
	/// <summary>
	/// Robot ID currently equipped, or -1 for none. equipCost is that robot's price, counted as a
	/// trade-in credit.
	/// </summary>
	private int equipState;
	private int equipCost;
	List<GameObject> listItems = new List<GameObject>();
	public Transform popupPrefab;
	List<Texture2D> robotPics = new List<Texture2D>();
	
	List<Texture2D> icons = new List<Texture2D>();
	List<Texture2D> iconsOver = new List<Texture2D>();
	
	public GameObject guiTextWithoutPixelCorrect;
	public Font costFont;
	public Material costFontMaterial;
	public Color costColor;
	public Color costColorOver;
	Color colorNotPayable = new Color(0.1f, 0.1f, 0.1f, 0.5f);		
	Color colorPayable = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	public int maxCharsPerLine;
	/// <summary>
	/// Loads the shared textures. icons, iconsOver and robotPics are indexed by robot ID, so IDs
	/// passed to CreateItem or OverProceed must be below 13.
	/// </summary>
	void Awake()
	{
		Texture2D background = (Texture2D)ResourceManager.GetInstance().GetResource("Textures/GUI/Backgrounds/Background_Middle", typeof(Texture2D));
		transform.Find("Background").guiTexture.texture = background;
		
		Texture2D bgLine = (Texture2D)ResourceManager.GetInstance().GetResource("Textures/GUI/Backgrounds/Background_DoubleLine", typeof(Texture2D));
		transform.Find("Line1").guiTexture.texture = bgLine;
		transform.Find("Line2").guiTexture.texture = bgLine;
		transform.Find("Line3").guiTexture.texture = bgLine;
		Texture2D brokenIconTexture = (Texture2D)ResourceManager.GetInstance().GetResource("Textures/InGame/IconsRobot/Icon_Empty", typeof(Texture2D));
		Texture2D brokenIconTextureOver = (Texture2D)ResourceManager.GetInstance().GetResource("Textures/InGame/IconsRobot/Icon_Empty_Over", typeof(Texture2D));
		// Item14 is an existing child, set up with the empty icon and handled by OnItem14BtnDown.
		MainMenuButton btn = (MainMenuButton)transform.Find("Item14").gameObject.GetComponent(typeof(MainMenuButton));
		btn.origTexture = brokenIconTexture;
		btn.overTexture = brokenIconTextureOver;
		for (int i = 0; i < 13; i++)
		{
			Texture2D icon = (Texture2D) ResourceManager.GetInstance().GetResource("Textures/InGame/IconsRobot/Icon_RID_" + i.ToString(), typeof(Texture2D));
			Texture2D iconOver = (Texture2D) ResourceManager.GetInstance().GetResource("Textures/InGame/IconsRobot/Icon_RID_" + i.ToString() + "_Over", typeof(Texture2D));
			Texture2D robotPic = (Texture2D) ResourceManager.GetInstance().GetResource("Textures/InGame/EquipMenu/Pose_RID_" + i.ToString(), typeof(Texture2D));
			icons.Add(icon);
			iconsOver.Add(iconOver);
			robotPics.Add(robotPic);
		}
	}
	
	void Start()
	{
		// Requires a LevelSettings object with a LevelBehaviour; its allowed IDs decide which
		// icons appear and in what order.
		GameObject levelSettings = GameObject.Find("LevelSettings");
		LevelBehaviour levelBehaviour = (LevelBehaviour)levelSettings.GetComponent(typeof(LevelBehaviour));
		int[] allowedRobotIDs = levelBehaviour.allowedRobotIDs;
		foreach (int index in allowedRobotIDs)
		{
			CreateItem(index);
		}
		// Runs after all items exist, so their depths are included in the forward shift of the
		// parent.
		GUIGlobal.TranslateForeground(transform.parent);
	}		
	
	void CreateItem(int index)
	{
		GameObject go = new GameObject("Item" + index.ToString());
		Transform t = go.transform;
		t.parent = transform;
		// Zero-pads the ID to two digits so the messages match handler names such as
		// OnItem07BtnDown.
		string idString = (index >= 10) ? index.ToString() : "0" + index.ToString();
		// Lays items out in rows of five by creation order, not by ID. For example, the seventh
		// item (Count 6) sits at x = -0.19 + 0.095 = -0.095 and y = 0.085 - 0.085 = 0.
		t.localPosition = new Vector3(-0.19f + (listItems.Count % 5 * 0.095f), 0.085f - (Mathf.Floor(listItems.Count / 5) * 0.085f), t.parent.position.z + 1.0f);
		t.localScale = new Vector3(0.086f, 0.08f, 1.0f);
		GUITexture gt = (GUITexture)go.AddComponent(typeof(GUITexture));
		gt.texture = icons[index];
		MainMenuButton b = (MainMenuButton)go.AddComponent(typeof(MainMenuButton));
		b.origTexture = icons[index];
		b.overTexture = iconsOver[index];
		MessengerOnDown mDown = (MessengerOnDown)go.AddComponent(typeof(MessengerOnDown));
		mDown.msgToSend = "OnItem" + idString + "BtnDown";
		MessengerOnOver mOver = (MessengerOnOver)go.AddComponent(typeof(MessengerOnOver));
		mOver.msgToSend = "OnItem" + idString + "BtnOver";
		mOver.delay = 0.5f;
		MessengerOnOut mOut = (MessengerOnOut)go.AddComponent(typeof(MessengerOnOut));
		
		Object guiTextObj = Instantiate(guiTextWithoutPixelCorrect, Vector3.zero, Quaternion.identity);
		GameObject guiTextObjProper = ObjectToGameObject(guiTextObj);
		guiTextObjProper.name = "CostText";
		Transform guiTextT = guiTextObjProper.transform;
		guiTextT.parent = t;
		guiTextT.localPosition = new Vector3(0, -0.25f, guiTextT.parent.position.z + 1.0f);
		guiTextT.localScale = new Vector3(0.8f, 0.8f, 1.0f);
		GUIText guiText = guiTextT.guiText;
		guiText.text = "0";
		guiText.anchor = TextAnchor.MiddleCenter;
		guiText.alignment = TextAlignment.Left;
		guiText.font = costFont;
		guiText.material = costFontMaterial;
		guiText.material.color = costColor;
		MainMenuText mText = (MainMenuText)guiTextObjProper.AddComponent(typeof(MainMenuText));
		mText.retrieveLocale = false;
		mText.origColor = costColor;
		mText.overColor = costColorOver;
		// Puts the cost text into its normal, not hovered, colour from the start.
		mText.gameObject.SendMessage("OnOut");
		
		listItems.Add(go);
	}
	
	void OnSetTeam(int teamNumber)
	{			
		this.teamNumber = teamNumber;
		// Looks up a root object named Base_ plus the team number; it must exist, or dereferencing
		// the result fails.
		basis = transform.Find("/Base_" + this.teamNumber).gameObject;
	}
	
	void OnUpgradeLogicChanged()
	{
		// Does nothing until both the team and a robot have been set.
		if (basis == null)
		{
			return;
		}
		if (currentRobot == null)
		{
			return;
		}
		if (upgradeLogic == null)
		{
			upgradeLogic = (UpgradeLogic) basis.GetComponent(typeof(UpgradeLogic));
		}
		
		PlayerInfo player = GameLogic.GetInstance().GetPlayer(teamNumber);
		for (int i = 0; i < upgradeLogic.GetCountRobots(); i++)
		{
			int cost = upgradeLogic.GetUnitCost(i);
			// Items are named Item plus the unpadded ID, so IDs missing from the level are
			// skipped.
			Transform itemGo = transform.Find("Item" + i.ToString());
			if (itemGo != null)
			{
				Transform costText = itemGo.Find("CostText");
				costText.guiText.text = cost.ToString();				
				bool b = player.isFlyingRobotWaiting || player.flyingRobotEquipped;
				// If the local player is unknown, the whole pass stops, leaving later items
				// untinted.
				PlayerInfo lp = GameLogic.GetInstance().GetPlayer(Network.player);
				if (lp == null)
				{
					return;
				}
				// The trade-in credit counts toward affordability. For example, money 50 with
				// equipCost 30 can pay a cost of 70. ID 11 is greyed while a flying robot is
				// waiting or equipped.
				bool notPayable = (lp.money + equipCost < cost) || (i == 11 && b);
				if (notPayable)
				{
					itemGo.guiTexture.color = colorNotPayable;
				}
				else
				{
					itemGo.guiTexture.color = colorPayable;
				}
			}
		}
	}
	
	void OnSetRobotInstance(GameObject robot)
	{		
		currentRobot = robot;
		// Runs Update at once so position and tints apply in the same frame.
		Update();
	}
	
	void OnSetRobotEquipState(int equipState)
	{		
		this.equipState = equipState;
		if (equipState != -1)
		{
			// Relies on upgradeLogic having been fetched, which the first update with a robot set
			// does.
			equipCost = upgradeLogic.GetUnitCost(equipState);
		}
		else
		{
			equipCost = 0;
		}
	}
	
	void Proceed(int iRobotID)
	{
		PlayerInfo player = GameLogic.GetInstance().GetPlayer(teamNumber);
		if (iRobotID == 11)
		{
			// Only one flying robot (ID 11) is allowed per team at a time.
			if (player.isFlyingRobotWaiting || player.flyingRobotEquipped)
			{
				return;
			}
		}
		int cost = upgradeLogic.GetUnitCost(iRobotID);
		
		if (equipState != -1)
		{
			// Charges only the difference. For example, cost 100 with equipCost 40 takes 60. A
			// cheaper robot gives a negative cost, which AddMoney then credits.
			cost -= equipCost;
		}
		
		PlayerInfo lp = GameLogic.GetInstance().GetPlayer(Network.player);
		if (lp.money < cost)
		{
			return;
		}
		if (iRobotID == 11)
		{
			GameLogic.GetInstance().SetFlyingRobotEquipped(teamNumber, true);
		}
		// Swapping away from the flying robot frees the team's flying slot.
		if (equipState == 11 && iRobotID != 11)
		{
			GameLogic.GetInstance().SetFlyingRobotEquipped(teamNumber, false);
		}
		// Money is taken from the local player's team, while the flying flags use teamNumber.
		GameLogic.GetInstance().AddMoney(lp.teamNumber, -cost);
		if (currentRobot != null)
		{
			currentRobot.SendMessage("OnSetMenuState", iRobotID);
		}
		// Destroying the parent closes the whole menu, this component included.
		Destroy(transform.parent.gameObject);
	}
	
	void Update()
	{
		if (currentRobot == null)
		{
			return;
		}
		// offset3 is in the robot's local space; the viewport point places the menu in 0–1 screen
		// coordinates.
		Vector3 objectWorldPos = currentRobot.transform.TransformPoint(offset3);
		transform.position = Camera.main.WorldToViewportPoint(objectWorldPos);
		OnUpgradeLogicChanged();
		// A right-click closes the menu without changes.
		if (Input.GetMouseButtonDown(1))
		{
			Destroy(transform.parent.gameObject);
		}
	}
	
	/// <summary>
	/// Holds the popup from the latest hover so OutProceed can remove it.
	/// </summary>
	Object currentPopupObj = null;
	void OverProceed(int iRobotID)
	{		
		RobotType robotType = upgradeLogic.GetRobotType(iRobotID);
		
		string robotName = Locale.GetInstance().GetValue(robotType.strRobotName);
		string robotDesc = Locale.GetInstance().GetValue(robotType.strRobotDesc);
		                                                
		// Wraps the description at maxCharsPerLine characters.
		robotDesc = StringUtil.BreakInLines(maxCharsPerLine, robotDesc);

		currentPopupObj = Instantiate(popupPrefab, Vector3.zero, Quaternion.identity);
		GameObject popupGo = ObjectToGameObject(currentPopupObj);
		popupGo.transform.parent = transform;
		popupGo.transform.position = transform.position;
		
		// BroadcastMessage reaches every child of the popup that has a matching handler.
		popupGo.BroadcastMessage("OnSetRobotTexture", robotPics[iRobotID]);
		popupGo.BroadcastMessage("OnSetTopic", robotName);		
		popupGo.BroadcastMessage("OnSetDesc", robotDesc);
		foreach (UpgradeItem item in upgradeLogic.GetInvolvedUpgrades(iRobotID))
		{			
			popupGo.BroadcastMessage("OnShowUpgrade", item);
		}
	}
	
	void OutProceed()
	{
		if (currentPopupObj != null)
			Destroy(ObjectToGameObject(currentPopupObj));
	}
	
	void OnItem00BtnDown() 
	{
		Proceed(0);
	}
	
	void OnItem01BtnDown() 
	{	
		Proceed(1);
	}
	
	void OnItem02BtnDown() 
	{		
		Proceed(2);
	}
	
	void OnItem03BtnDown() 
	{		
		Proceed(3);
	}
	
	void OnItem04BtnDown() 
	{		
		Proceed(4);
	}
	
	void OnItem05BtnDown() 
	{		
		Proceed(5);
	}
	
	void OnItem06BtnDown() 
	{		
		Proceed(6);
	}
	
	void OnItem07BtnDown() 
	{		
		Proceed(7);
	}
	
	void OnItem08BtnDown() 
	{		
		Proceed(8);
	}
	
	void OnItem09BtnDown() 
	{		
		Proceed(9);
	}
	
	void OnItem10BtnDown() 
	{		
		Proceed(10);
	}
	
	void OnItem11BtnDown() 
	{		
		Proceed(11);
	}
	
	void OnItem12BtnDown() 
	{		
		Proceed(12);
	}
	
	void OnItem13BtnDown() 
	{		
		Proceed(13);
	}
	
	void OnItem14BtnDown() 
	{
		// Refunds the full price of the equipped robot, resets the robot's menu state to -1, and
		// frees the flying slot if it was ID 11. With nothing equipped, it only closes the menu.
		if (equipState != -1)
		{
			int cost = upgradeLogic.GetUnitCost(equipState);
			PlayerInfo lp = GameLogic.GetInstance().GetPlayer(Network.player);
			GameLogic.GetInstance().AddMoney(lp.teamNumber, cost);
			if (currentRobot != null)
			{
				currentRobot.SendMessage("OnSetMenuState", -1);
			}
			
			if (equipState == 11)
			{
				GameLogic.GetInstance().SetFlyingRobotEquipped(teamNumber, false);
			}
		}
		Destroy(transform.parent.gameObject);
	}
	
	void OnItem00BtnOver() 
	{
		OverProceed(0);
	}
	
	void OnItem01BtnOver() 
	{
		OverProceed(1);
	}
	
	void OnItem02BtnOver() 
	{
		OverProceed(2);
	}
	
	void OnItem03BtnOver() 
	{
		OverProceed(3);
	}
	
	void OnItem04BtnOver() 
	{
		OverProceed(4);
	}
	
	void OnItem05BtnOver() 
	{
		OverProceed(5);
	}
	
	void OnItem06BtnOver() 
	{
		OverProceed(6);
	}
	
	void OnItem07BtnOver() 
	{
		OverProceed(7);
	}
	
	void OnItem08BtnOver() 
	{
		OverProceed(8);
	}
	
	void OnItem09BtnOver() 
	{
		OverProceed(9);
	}
	
	void OnItem10BtnOver() 
	{
		OverProceed(10);
	}
	
	void OnItem11BtnOver() 
	{
		OverProceed(11);
	}
	
	void OnItem12BtnOver() 
	{
		OverProceed(12);
	}
	
	void OutItem()
	{
		OutProceed();
	}
	
	void OnDisable()
	{
		// Empties the lists. Awake runs only once per instance and will not refill them if this
		// object is enabled again.
		listItems.Clear();
		robotPics.Clear();
		icons.Clear();
		iconsOver.Clear();
	}
	
	/// <summary>
	/// Finds the GameObject behind an Instantiate result by temporarily renaming it to this
	/// component's instance ID, looking it up with GameObject.Find, and restoring the name. The
	/// object must be active, and no other active object may carry that name.
	/// </summary>
	public GameObject ObjectToGameObject(Object obj)
	{
		string objname = obj.name;
		obj.name = this.GetInstanceID().ToString();
	    GameObject o = GameObject.Find(obj.name);
	    o.name = objname;
	    return o;
	}
	
}

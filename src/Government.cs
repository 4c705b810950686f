/*
 * Drives a level's scripted conversation: ShowPopup creates a popup parented under this object,
 * then timed Invoke calls push localized, line-wrapped text into it by broadcast messages, and
 * robot or upgrade info panels are spawned and destroyed after a set time. Subclasses chain their
 * own Show_ steps through Invoke and schedule ShowPopup before any text, since ShowText, the
 * special texts and Show_End all go through the shared go field. CheckGlobalLogic, polled by
 * subclasses, compares the player's score with a rising specialLimit and queues a special-score
 * conversation. The state field decides whether a close button press starts or ends the level.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Government : MonoBehaviour
{

	/// <summary>
	/// Phase of the level flow; OnStartOrEndLevel maps Start to StartThisLevel, InGame to nothing
	/// and End to EndThisLevel.
	/// </summary>
	public enum CurrentState
	{
		Start,
		InGame,
		End
	}


	public bool debug;
	
	public Transform popup;
	public Transform robotInfoPopup;
	public Transform upgradeInfoPopup;
	
	public Texture2D[] robotPics;
	public Texture2D[] upgradePics;
	
	/// <summary>
	/// Incremented on every special trigger before it is used, so each rise of specialLimit is one
	/// step larger than the one before.
	/// </summary>
	private int multiplier = 1;
	
	/// <summary>
	/// Current conversation popup set by ShowPopup; each ShowPopup call points it at a new
	/// instance.
	/// </summary>
	public GameObject go;
	
	public Transform arrowGameplay;
	
	private Transform arrowInst0;
	private Transform arrowInst1;
	
	public Vector3 Arrow0Pos = Vector3.zero;
	public Vector3 Arrow1Pos = Vector3.zero;
	
	/// <summary>
	/// Score the player must reach to trigger the special conversation; set by OnSetSpecialLimit
	/// and raised in CheckGlobalLogic after each trigger.
	/// </summary>
	public int specialLimit = 20000;
	
	/// <summary>
	/// Step base for raising specialLimit; it stays 0 until OnSetSpecialLimit arrives, and while it
	/// is 0 the limit does not rise.
	/// </summary>
	private int initialSpecialLimit;
	
	private int maxCPL = 19;						// max SIGN PER LINE

    /// <summary>
    /// Info panels spawned by ShowRobotInfo and ShowUpgradeInfo, kept so OnDestroyAllOpenInstances
    /// can remove them before their timers run out.
    /// </summary>
    public List<UnityEngine.Object> openInstances = new List<UnityEngine.Object>();

	
	// my logic
	
	protected Government.CurrentState state;
	/// <summary>
	/// False until the first special trigger: the first trigger plays both special texts with
	/// arrows, and later ones play only a reached message.
	/// </summary>
	private bool bLogicDone01 = false;
	
	// COMMON SCREENS
	
	private string strSpecialScore0 = "BOB_ARENA_1_SCORE_20000_1";
	/// <summary>
	/// Both keys are replaced by display text in Awake; strSpecialScore0 is overwritten again on
	/// every trigger after the first.
	/// </summary>
	private string strSpecialScore1 = "BOB_ARENA_1_SCORE_20000_2";
	
	public virtual void Awake()
	{
		state = Government.CurrentState.Start;
		// Keys become ready-to-show text once here, so the later Show_ methods only broadcast.
		strSpecialScore0 = ProgressString(strSpecialScore0);
		strSpecialScore1 = ProgressString(strSpecialScore1);
	}
	
	//---------------------//
	public virtual string ProgressString(string str)
	{
		// Looks the key up through Locale and wraps it at maxCPL characters per line; with no
		// Locale instance it returns null, so the field holds null instead of the key.
		if ( Locale.GetInstance() != null ) 
		{
			return StringUtil.BreakInLines(maxCPL, Locale.GetInstance().GetValue(str));
		}
		
		return null;
	}

	public virtual void ShowText(string str)
	{
		// Has no null check, so ShowPopup must already have set go.
		go.BroadcastMessage("OnSetText", str);		
	}
	
	public virtual void ShowRobotInfo(int iRobotID, Texture2D pic, float duration)
	{		
		// get the instances
		
		GameObject goBase1 = transform.Find("/Base_1").gameObject;	
		// Robot and upgrade data come from the UpgradeLogic component on the scene-root object
		// Base_1, found by absolute path on every call.
		UpgradeLogic upgradeLogic = (UpgradeLogic) goBase1.GetComponent(typeof(UpgradeLogic));
				
		// get the infos
				
		RobotType robotType = upgradeLogic.GetRobotType(iRobotID);
		string strRobotName = Locale.GetInstance().GetValue(robotType.strRobotName);
		
		string strRobotDesc = Locale.GetInstance().GetValue(robotType.strRobotDesc);
		// Robot descriptions wrap at 23 characters per line, wider than maxCPL.
		strRobotDesc = StringUtil.BreakInLines( 23, strRobotDesc);

		// instance the info
		
		UnityEngine.Object obj = Instantiate(this.robotInfoPopup, Vector3.zero, Quaternion.identity);
		// Tracked so a close button press can destroy the panel before its timer.
		openInstances.Add (obj);

		GameObject popupGo = ObjectToGameObject(obj);		
		Transform goTrans = popupGo.transform;
		goTrans.position = new Vector3(0.6f, 0.12f, 0);
				
		// Components of the panel receive picture, title and description by message name, then one
		// OnShowUpgrade per related upgrade.
		popupGo.BroadcastMessage("OnSetRobotTexture", pic);			
		popupGo.BroadcastMessage("OnSetTopic", strRobotName);
		popupGo.BroadcastMessage("OnSetDesc", strRobotDesc);
		
		List<UpgradeItem> li = upgradeLogic.GetInvolvedUpgrades(iRobotID);
		
		foreach (UpgradeItem upgradeItem in li)
		{
			popupGo.BroadcastMessage("OnShowUpgrade", upgradeItem);
		}
		
		// The panel is destroyed duration seconds later, e.g. after 20 s for robot 0 in
		// Government_1.
		Destroy (popupGo, duration);
	}

	//---------------------//

	public virtual void ShowUpgradeInfo(int iUpgradeID, Texture2D pic, float duration)
	{
		// get the instances
		
		GameObject goBase1 = transform.Find("/Base_1").gameObject;
	
		UpgradeLogic upgradeLogic = (UpgradeLogic) goBase1.GetComponent(typeof(UpgradeLogic));
		
		// get the infos
		
		
		UpgradeItem upgradeItem = upgradeLogic.GetUpgrade(iUpgradeID);
		string strUpgradeName = Locale.GetInstance().GetValue(upgradeItem.strUpgradeName);
		string strUpgradeDesc = Locale.GetInstance().GetValue(upgradeItem.strUpgradeDesc);
				
		float defaultImpact = upgradeItem.defaultImpact;
		float upgradeImpact = upgradeItem.upgradeImpact;;
		float robotCostRel = upgradeItem.robotCostRel;
		
		// The total impact divided by the default impact gives the factor; a default of 0 forces
		// factor 0, which shows as -100%.
		float totalImpact = defaultImpact + upgradeImpact;
		float upgradeFactor = 0;
		float upgradeInPercent = 0;
						
		if ( defaultImpact == 0 ) 
		{
			upgradeFactor = 0;	
		}
		else 
		{
			upgradeFactor = totalImpact / defaultImpact;
		}
		
		// Example: default 10 and upgrade 5 give total 15, factor 1.5 and 50; the int cast below
		// drops fractions, so 33.3 shows as 33%.
		upgradeInPercent = (upgradeFactor * 100) - 100;
				
		// UPGRADEIMPACTINPERCENT is handled before UPGRADEIMPACT, which is its prefix.
		strUpgradeDesc = StringUtil.Replace( strUpgradeDesc, "UPGRADEIMPACTINPERCENT", ((int) upgradeInPercent).ToString() + "%");				
		strUpgradeDesc = StringUtil.Replace( strUpgradeDesc, "DEFAULTIMPACT", defaultImpact.ToString());
		strUpgradeDesc = StringUtil.Replace( strUpgradeDesc, "UPGRADEIMPACT", totalImpact.ToString());
		strUpgradeDesc = StringUtil.Replace( strUpgradeDesc, "ROBOTCOSTREL", "+" + robotCostRel.ToString());
		// Wrapping comes after substitution, so the inserted numbers count toward line length.
		strUpgradeDesc = StringUtil.BreakInLines( maxCPL, strUpgradeDesc);
		
		// instance the info

		
		UnityEngine.Object obj = Instantiate(this.upgradeInfoPopup, Vector3.zero, Quaternion.identity);
		openInstances.Add (obj);
		
		GameObject popupGo = ObjectToGameObject(obj);		
		Transform goTrans = popupGo.transform;
		goTrans.position = new Vector3(0.45f, 0.12f, 0);
				
		// The upgrade panel gets its ID, texts, cost and picture by message.
		popupGo.BroadcastMessage("OnSetUpgradeID", iUpgradeID);	
		popupGo.BroadcastMessage("OnSetTopic", strUpgradeName);
		popupGo.BroadcastMessage("OnSetDesc", strUpgradeDesc);
		popupGo.BroadcastMessage("OnSetCost", upgradeItem.cost);
		popupGo.BroadcastMessage("OnSetTexture", pic);
		
		Destroy (popupGo, duration);
	}
	
	//---------------------//

	
	public virtual void CheckGlobalLogic()
	{
		// Returns quietly while GameLogic or the local player is missing.
		PlayerInfo p = null;
		
		if ( GameLogic.GetInstance() != null )
		{
			p = GameLogic.GetInstance().GetPlayer();
		}
		
		if ( p == null ) 
		{
			return;
		}

		if ( p.scores >= specialLimit )
		{
			// Example with initialSpecialLimit 40000: multiplier goes to 2 and the limit to 40000
			// + 80000 = 120000, then to 3 and 120000 + 120000 = 240000.
			specialLimit = specialLimit + ( ( multiplier += 1 ) * initialSpecialLimit );
			
			// Later triggers replace strSpecialScore0 with the reached message and end after 3 s;
			// the first shows the second text with arrows at 8.5 s and ends at 20.5 s.
			if ( bLogicDone01 == true ) 
			{
				strSpecialScore0 = ProgressString("BOB_ARENA_SPECIAL_REACHED");
				
				Invoke("ShowPopup", 0);
				Invoke("Show_Special00", 1);
				Invoke("Show_End", 3);
			}
			else 
			{
				Invoke("ShowPopup", 0);
				Invoke("Show_Special00", 1);
				Invoke("Show_Special01", 8.5f);
				Invoke("Show_End", 20.5f);
				
				bLogicDone01 = true;
			}
		}
	}	
	
	//---------------------------------------------------------------------(C)--
	
	public virtual void OnSetSpecialLimit(int specialLimit)
	{
		// Sets both the current threshold and the step base used after each trigger.
		initialSpecialLimit = specialLimit;
		this.specialLimit = specialLimit;	
	}
	
	//---------------------//
	
	public virtual void Show_Special00()
	{
		if( go == null ) { return; }		
		go.BroadcastMessage("OnSetText", strSpecialScore0);
	}
	
	public virtual void Show_Special01()
	{
		if( go == null ) { return; }		
		go.BroadcastMessage("OnSetText", strSpecialScore1);
		
		Quaternion q;
		
		q = Quaternion.Euler( new Vector3(0, 0, 40) );
		
		// Two arrow markers at Arrow0Pos and Arrow1Pos, turned 40 and 130 degrees around z, each
		// removed after 20 s.
		arrowInst0 = (Transform) Instantiate(arrowGameplay, Arrow0Pos, q);
		
		q = Quaternion.Euler( new Vector3(0, 0, 130) );
		
		arrowInst1 = (Transform) Instantiate(arrowGameplay, Arrow1Pos, q);
		
		Destroy(arrowInst0.gameObject, 20);
		Destroy(arrowInst1.gameObject, 20);
	}

	//---------------------//
		
	public virtual void ShowPopup()
	{
		// Each call creates a new popup, parents it under this object and reassigns go.
		UnityEngine.Object o = Instantiate(popup, Vector3.zero, Quaternion.identity);
		
		go = ObjectToGameObject(o);
		
		// set as child of current object
		
		go.transform.parent = transform;
	}

	//---------------------//
	
	public virtual void Show_End()
	{
		if( go == null ) { return; }		
		// DontRequireReceiver keeps this from failing when no component of the popup handles
		// InvokeEndConversation.
		go.BroadcastMessage("InvokeEndConversation", SendMessageOptions.DontRequireReceiver);			
	}
	
	//---------------------------------------------------------------------(C)--
	
	public virtual void OnEndThisLevel()
	{
	}
	
	public virtual void EndThisLevel()
	{	
		// Passes the local player's team to SetTeamNumberWon and reports the match stop to
		// UserStatistics.
		PlayerInfo p = GameLogic.GetInstance().GetPlayer();
		GameLogic.GetInstance().SetTeamNumberWon(p.teamNumber, true);
		UserStatistics.GetInstance().MatchStopped();
	}
	
	public virtual void StartThisLevel()
	{
		// After this, a close press does nothing in OnStartOrEndLevel; the level itself starts
		// through OnStartThisLevel on the LevelSettings object, the message Level_1 and Level_10
		// handle.
		state = Government.CurrentState.InGame;
		UserStatistics.GetInstance().MatchStarted(0f);
		GameObject.Find("LevelSettings").SendMessage("OnStartThisLevel");
	}
	
	private void OnCloseBtnDown()
	{		
		// Skips the conversation: blocks the GUI, cancels every pending Invoke of this object,
		// including scheduled Show_ steps and StartThisLevel, and destroys open panels.
		BroadcastMessage ("OnBlockGUI", true);
		SendMessage("OnCancelAllInvokes");
		SendMessage("OnDestroyAllOpenInstances");
		// Scheduled after the cancel so that it survives it.
		Invoke ("Show_End", 0);		
		// Also after the cancel, so its 1 s Invoke of StartThisLevel or EndThisLevel is kept.
		SendMessage("OnStartOrEndLevel");
		
		// The villain's conversation, if present, is closed the same way but is not sent
		// OnStartOrEndLevel, so the level is started or ended only once.
		GameObject villain = GameObject.Find ("/Villain");
		
		if (villain != null)
		{
			villain.BroadcastMessage ("OnBlockGUI", true, SendMessageOptions.DontRequireReceiver);
			villain.SendMessage ("OnCancelAllInvokes");
			villain.SendMessage ("OnDestroyAllOpenInstances");
			villain.SendMessage ("Show_End");
		}
	}	
	
	private void OnStartOrEndLevel() 
	{
		// Example: a close press during the intro (Start) starts the level 1 s later, and during
		// the outro (End) ends it 1 s later.
		switch (state)
		{
			case CurrentState.Start : 
				Invoke("StartThisLevel", 1);
				break;
				
			case CurrentState.InGame :
				// nothing
				break;
			
			case CurrentState.End : 
				Invoke("EndThisLevel", 1);
				break;	
		}
	}

	//---------------------//
	
	private void OnCancelAllInvokes()
	{
		CancelInvoke();
	}
	
	//---------------------//
	
	private void OnDestroyAllOpenInstances()
	{	
		// Each tracked entry is turned into its GameObject so the whole panel is destroyed.
		foreach (UnityEngine.Object o in openInstances)
		{
			Destroy(ObjectToGameObject(o));
		}
	}
	
	//---------------------//
	
	public virtual GameObject ObjectToGameObject(UnityEngine.Object obj)
	{
		// Expects a Transform, as Instantiate returns for the Transform prefabs here; any other
		// type throws InvalidCastException.
		Transform tt =  (Transform) obj;
							
		return tt.gameObject;
	}	
}

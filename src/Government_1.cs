/*
 * Scripts the level 1 tutorial dialogue on top of Government. Awake localizes eight keys;
 * OnGameStarted opens the popup and starts a chain in which each Show_ step shows one text and
 * schedules the next by Invoke, spawning robot and upgrade panels on the way, and ends with
 * Show_End and StartThisLevel. OnEndThisLevel sets state to End and plays a two-step outro that
 * calls EndThisLevel. FixedUpdate polls CheckGlobalLogic every physics step.
 */
using UnityEngine;

public class Government_1 : Government
{
	// local logic
	
	private string str10 = "BOB_LEVEL_1_10";
	private string str11 = "BOB_LEVEL_1_11";
	private string str12 = "BOB_LEVEL_1_12";
	private string str13 = "BOB_LEVEL_1_13";
	private string str14 = "BOB_LEVEL_1_14";
	private string str15 = "BOB_LEVEL_1_15";
	
	private string str20 = "BOB_LEVEL_1_20";
	private string str21 = "BOB_LEVEL_1_21";

	public override void Awake()
	{
		// The base localizes the shared special-score texts first.
		base.Awake();
					
		// progress strings 
		
		str10 = ProgressString(str10);
		str11 = ProgressString(str11);
		str12 = ProgressString(str12);
		str13 = ProgressString(str13);
		str14 = ProgressString(str14);
		str15 = ProgressString(str15);
		
		str20 = ProgressString(str20);
		str21 = ProgressString(str21);
	}
	
	//---------------------------------------------------------------------(A)--

	private void OnGameStarted()
	{		
		// ShowPopup runs first because ShowText broadcasts to the popup it creates.
		Invoke("ShowPopup"	,	0 );
		Invoke("Show_10"	, 	1); 
	}
	
	//---------------------------------------------------------------------(C)--
	
	private void FixedUpdate()
	{
		CheckGlobalLogic();
	}

	//---------------------------------------------------------------------(C)--
	
	private void Show_10()
	{
		ShowText(str10);
		// Intro times after OnGameStarted: Show_11 at 11 s, Show_12 at 23, Show_13 at 33, Show_14
		// at 47, Show_15 at 59, Show_End at 71, StartThisLevel at 72.
		Invoke("Show_11",  10);			
	}
			
	private void Show_11()
	{
		ShowText(str11);
		Invoke("ShowPistolRobot",  1);
		Invoke("Show_12",  12);			
	}
	
	private void ShowPistolRobot()
	{
		// Robot 0 with robotPics[0], shown for 20 s, past Show_12 which comes 11 s later.
		ShowRobotInfo(0, robotPics[0], 20);
	}
	
	//---------------------//
	
	private void Show_12()
	{
		ShowText(str12);
		Invoke("Show_13",  10);			
	}
	
	private void Show_13()
	{
		ShowText(str13);
		Invoke("ShowShotgunRobot",  1);
		Invoke("Show_14",  14);			
	}
	
	private void ShowShotgunRobot()
	{
		ShowRobotInfo(1, robotPics[1], 14);
	}	
	
	//---------------------//
	
	private void Show_14()
	{
		ShowText(str14);
		Invoke("ShowRecyclerUpgrade",  1);
		Invoke("Show_15",  12);			
	}

	private void ShowRecyclerUpgrade()
	{
		// Upgrade 12 uses upgradePics[0]; this level needs two robot pictures and one upgrade
		// picture.
		ShowUpgradeInfo(12, upgradePics[0], 12);
	}
	
	//---------------------//

	private void Show_15()
	{
		ShowText(str15);
		Invoke("Show_End", 12);
		// StartThisLevel fires 1 s after Show_End, so the popup is told to close before state
		// becomes InGame.
		Invoke("StartThisLevel", 13);			
	}
	
	//---------------------------------------------------------------------(C)--	
	
	
	
	
	private void Show_20()
	{
		ShowText(str20);
		Invoke("Show_21", 6);			
	}
	
	private void Show_21()
	{
		ShowText(str21);
		Invoke("Show_End", 12);
		Invoke("EndThisLevel", 13);		
	}
	
	//---------------------------------------------------------------------(C)--
	
	private void OnEndThisLevel()
	{
		// The base method is empty; with state End a close press during the outro runs
		// EndThisLevel.
		base.OnEndThisLevel();
		
		state = Government.CurrentState.End;
		
		Invoke("ShowPopup"	,	0 );
		// Outro times: Show_20 at 1 s, Show_21 at 7, Show_End at 19, EndThisLevel at 20.
		Invoke("Show_20", 1);					
	}
}

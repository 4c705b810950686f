/*
 * Scripts the level 11 dialogue on top of Government: the intro popup opens 35 s after the game
 * starts, five texts follow by Invoke with a robot panel and an upgrade panel, then Show_End and
 * StartThisLevel. OnEndThisLevel sets state to End and, after 17 s, shows one closing text before
 * EndThisLevel. FixedUpdate polls CheckGlobalLogic every physics step.
 */
using UnityEngine;

public class Government_11 : Government
{
	// local logic
	
	private string str00 = "BOB_LEVEL_11_00";
	private string str01 = "BOB_LEVEL_11_01";
	private string str02 = "BOB_LEVEL_11_02";
	private string str03 = "BOB_LEVEL_11_03";
	private string str04 = "BOB_LEVEL_11_04";
	
	private string str10 = "BOB_LEVEL_11_10";
	
	public override void Awake()
	{
		base.Awake();
						
		// progress strings 
		
		str00 = ProgressString(str00);
		str01 = ProgressString(str01);
		str02 = ProgressString(str02);
		str03 = ProgressString(str03);
		str04 = ProgressString(str04);

		str10 = ProgressString(str10);
	}
	
	//---------------------------------------------------------------------(A)--

	private void OnGameStarted()
	{		
		// Unlike levels 1 and 10 the intro waits 35 s.
		Invoke("ShowPopup"	,	35 );
		Invoke("Show_00"	, 	36); 
	}
	
	//---------------------------------------------------------------------(C)--
	
	private void FixedUpdate()
	{
		CheckGlobalLogic();
	}

	//---------------------------------------------------------------------(C)--
	
	private void Show_00()
	{
		ShowText(str00);
		Invoke("Show_01", 8);					
	}
	
	private void Show_01()
	{
		ShowText(str01);
		Invoke("ShowSpyRobot", 1);
		// Show_02 comes 4 s after the spy panel opens, which stays for 14 s.
		Invoke("Show_02", 5);					
	}	
	
	private void ShowSpyRobot()
	{
		// Robot 12 with robotPics[0].
		ShowRobotInfo(12, robotPics[0], 14);
	}
	
	//---------------------//
	
	private void Show_02()
	{
		ShowText(str02);
		Invoke("Show_03", 11);					
	}	
	
	private void Show_03()
	{
		ShowText(str03);
		Invoke("ShowSpyUpgrade", 1);
		Invoke("Show_04", 11);						
	}
	
	private void ShowSpyUpgrade()
	{
		ShowUpgradeInfo(13, upgradePics[0], 10);
	}
	
	private void Show_04()
	{
		ShowText(str04);
		Invoke("Show_End", 10);
		// Intro times after OnGameStarted: Show_01 at 44 s, Show_02 at 49, Show_03 at 60, Show_04
		// at 71, Show_End at 81, StartThisLevel at 82.
		Invoke("StartThisLevel", 11);		
	}
		
	//---------------------------------------------------------------------(C)--
	
	private void Show_End_00()
	{
		ShowText(str10);
		Invoke("Show_End", 8);
		// Show_End at 26 s and EndThisLevel at 27 s after OnEndThisLevel.
		Invoke("EndThisLevel", 9);		
	}
	
	//---------------------------------------------------------------------(C)--
	
	private void OnEndThisLevel()
	{
		base.OnEndThisLevel();
		
		state = Government.CurrentState.End;
		
		Invoke("ShowPopup"	,	17 );
		Invoke("Show_End_00", 18);					
	}
}

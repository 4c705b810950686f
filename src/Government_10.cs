/*
 * Scripts the level 10 dialogue on top of Government: Awake localizes ten keys, OnGameStarted
 * opens the popup, and an Invoke chain shows eight intro texts with one robot and two upgrade
 * panels before Show_End and StartThisLevel. OnEndThisLevel sets state to End and plays a two-text
 * outro ending in EndThisLevel. FixedUpdate polls CheckGlobalLogic for the special-score
 * conversation.
 */
using UnityEngine;

public class Government_10 : Government
{
	// local logic
	
	private string str00 = "BOB_LEVEL_10_00";
	private string str01 = "BOB_LEVEL_10_01";
	private string str02 = "BOB_LEVEL_10_02";
	private string str03 = "BOB_LEVEL_10_03";
	private string str04 = "BOB_LEVEL_10_04";
	private string str05 = "BOB_LEVEL_10_05";
	private string str06 = "BOB_LEVEL_10_06";	
	private string str07 = "BOB_LEVEL_10_07";	
	
	private string str10 = "BOB_LEVEL_10_10";	
	private string str11 = "BOB_LEVEL_10_11";	
		
	public override void Awake()
	{
		base.Awake();
						
		// progress strings 
		
		str00 = ProgressString(str00);
		str01 = ProgressString(str01);
		str02 = ProgressString(str02);
		str03 = ProgressString(str03);
		str04 = ProgressString(str04);
		str05 = ProgressString(str05);
		str06 = ProgressString(str06);
		str07 = ProgressString(str07);
		
		str10 = ProgressString(str10);
		str11 = ProgressString(str11);
	}
	
	//---------------------------------------------------------------------(A)--

	private void OnGameStarted()
	{		
		Invoke("ShowPopup"	,	0 );
		Invoke("Show_00"	, 	1); 
	}
	
	//---------------------------------------------------------------------(C)--
	
	private void FixedUpdate()
	{
		CheckGlobalLogic();
	}

	//---------------------------------------------------------------------(C)--
	
	private void ShowEnergyRobot()
	{
		// Robot 10 with robotPics[0], shown for 24 s.
		ShowRobotInfo(10, robotPics[0], 24);
	}
	
	//---------------------//	
	
	private void ShowEnergyPowerUpgrade()
	{
		// Upgrades 7 and 8 need upgradePics[0] and upgradePics[1].
		ShowUpgradeInfo(7, upgradePics[0], 13);
	}

	private void ShowEnergyRadiusUpgrade()
	{
		ShowUpgradeInfo(8, upgradePics[1], 11);
	}
	
	//---------------------//
	
	private void Show_00()
	{
		ShowText(str00);
		// The robot panel opens at 9 s, before the next text at 13 s.
		Invoke("ShowEnergyRobot", 8);			
		Invoke("Show_01",  12);		
	}

	private void Show_01()
	{
		ShowText(str01);
		Invoke("Show_02",  10);			
	}
	
	private void Show_02()
	{
		ShowText(str02);
		// Intro times after OnGameStarted: Show_01 at 13 s, Show_02 at 23, Show_03 at 33, Show_04
		// at 45, Show_05 at 59, Show_06 at 74, Show_07 at 112.
		Invoke("Show_03",  10);			
	}
		
	private void Show_03()
	{
		ShowText(str03);
		Invoke("ShowEnergyPowerUpgrade",  1);		
		Invoke("Show_04",  12);			
	}
	
	private void Show_04()
	{
		ShowText(str04);
		Invoke("ShowEnergyRadiusUpgrade",  1);		
		Invoke("Show_05",  14);			
	}

	private void Show_05()
	{
		ShowText(str05);
		Invoke("Show_06",  15);			
	}	
	
	private void Show_06()
	{
		ShowText(str06);
		// Show_06 is followed by the longest gap, 38 s.
		Invoke("Show_07",  38);			
	}	
	
	private void Show_07()
	{
		ShowText(str07);
		Invoke("Show_End", 10);
		// Show_End at 122 s and StartThisLevel at 123 s.
		Invoke("StartThisLevel", 11);						
	}	
	
	//---------------------------------------------------------------------(C)--
	
	private void Show_End_00()
	{
		// Show_End_00 and Show_End_01 are outro text steps, apart from the base Show_End that
		// closes the popup.
		ShowText(str10);
		Invoke("Show_End_01", 12);			
	}

	private void Show_End_01()
	{
		ShowText(str11);
		Invoke("Show_End", 11);
		// Outro times: Show_End_00 at 1 s, Show_End_01 at 13, Show_End at 24, EndThisLevel at 25.
		Invoke("EndThisLevel", 12);
	}	
	
	
	//---------------------------------------------------------------------(C)--
	
	private void OnEndThisLevel()
	{
		base.OnEndThisLevel();
		
		// With state End a close press during the outro ends the level via OnStartOrEndLevel.
		state = Government.CurrentState.End;
		
		Invoke("ShowPopup"	,	0 );
		Invoke("Show_End_00", 1);					
	}	
}

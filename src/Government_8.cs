/*
 * Runs the level 8 dialogue. Awake passes each key through ProgressString, and OnGameStarted opens
 * a popup and chains Show_00 to Show_04. Show_04 closes the talk and calls StartThisLevel.
 * OnEndThisLevel sets the state to End and plays str10 and str11 before EndThisLevel. FixedUpdate
 * hands each physics step to CheckGlobalLogic.
 */
using UnityEngine;

public class Government_8 : Government
{
	private string str00 = "BOB_LEVEL_8_00";
	private string str01 = "BOB_LEVEL_8_01";
	private string str02 = "BOB_LEVEL_8_02";
	private string str03 = "BOB_LEVEL_8_03";
	private string str04 = "BOB_LEVEL_8_04";
	private string str10 = "BOB_LEVEL_8_10";
	private string str11 = "BOB_LEVEL_8_11";
	
	public override void Awake()
	{
		base.Awake();
		
		str00 = ProgressString( str00 );
		str01 = ProgressString( str01 );
		str02 = ProgressString( str02 );
		str03 = ProgressString( str03 );
		str04 = ProgressString( str04 );
		str10 = ProgressString( str10 );
		str11 = ProgressString( str11 );
	}
	
	void OnGameStarted()
	{
		Invoke("ShowPopup", 0);
		Invoke("Show_00", 1);
	}
	
	void FixedUpdate()
	{	
		CheckGlobalLogic();	
	}
	
	void Show_00()
	{
		ShowText( str00 );
		Invoke("Show_01",12);		
	}
	void Show_01()
	{		
		ShowText( str01 );
		Invoke("Show_02",12);		
	}
	void ShowConverterRobot()
	{
		ShowRobotInfo(7,robotPics[0],10);
	}
	void Show_02()
	{
		ShowText( str02 );
		// The converter robot info appears 5 seconds into str02, and str03 follows at 14 seconds.
		Invoke("ShowConverterRobot",5);
		Invoke("Show_03",14);	
	}
	void ShowConverterUpgrade()
	{
		ShowUpgradeInfo(6,upgradePics[0],9);
	}
	void Show_03()
	{	
		ShowText( str03 );
		Invoke("ShowConverterUpgrade",1);
		Invoke("Show_04",8);
	}
	void Show_04()
	{		
		ShowText( str04 );
		Invoke("Show_End",6);
		
		// StartThisLevel runs one second after the conversation is closed, so the level begins
		// once the popup is gone.
		Invoke("StartThisLevel",7);
	}
	void Show_End_00()
	{
		ShowText( str10 );
		Invoke("Show_End_01",8);
	}
	
	void Show_End_01()
	{		
		ShowText( str11 );
		Invoke("Show_End",18);
		
		// EndThisLevel fires one second after the final Show_End.
		Invoke("EndThisLevel",19);
	}
	void OnEndThisLevel()
	{
		base.OnEndThisLevel();
		
		// The state is set to End before the closing popup is scheduled.
		state = CurrentState.End;		
		
		Invoke("ShowPopup",0);
		Invoke("Show_End_00",1);
	}
}

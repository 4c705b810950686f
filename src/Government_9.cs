/*
 * Runs the level 9 dialogue. Awake prepares the keys with ProgressString, and OnGameStarted chains
 * Show_00 to Show_05, after which StartThisLevel begins play. OnEndThisLevel sets the state to End
 * and shows str10 in a new popup before EndThisLevel. FixedUpdate forwards to CheckGlobalLogic.
 */
using UnityEngine;

public class Government_9 : Government
{
	private string str00 = "BOB_LEVEL_9_00";
	private string str01 = "BOB_LEVEL_9_01";
	private string str02 = "BOB_LEVEL_9_02";
	private string str03 = "BOB_LEVEL_9_03";
	private string str04 = "BOB_LEVEL_9_04";
	private string str05 = "BOB_LEVEL_9_05";
	private string str10 = "BOB_LEVEL_9_10";
	
	public override void Awake()
	{
		base.Awake();
		
		str00 = ProgressString( str00 );
		str01 = ProgressString( str01 );
		str02 = ProgressString( str02 );
		str03 = ProgressString( str03 );
		str04 = ProgressString( str04 );
		str05 = ProgressString( str05 );
		str10 = ProgressString( str10 );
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
		Invoke("Show_01",8);
	}
	void Show_01()
	{		
		ShowText( str01 );
		Invoke("Show_02",11);		
	}
	void ShowMineRobot()
	{
		ShowRobotInfo(8,robotPics[0],12);
	}
	void Show_02()
	{	
		ShowText( str02 );
		Invoke("Show_03",8);	
	}
	void Show_03()
	{
		ShowText( str03 );
		// The mine robot info is shown 1 second after str03 appears.
		Invoke("ShowMineRobot",1);	
		Invoke("Show_04",14);
	}
	void Show_04()
	{	
		ShowText( str04 );
		// str04 stays 18 seconds, the longest wait in this chain.
		Invoke("Show_05",18);
	}
	void Show_05()
	{		
		ShowText( str05 );
		Invoke("Show_End",4);
		
		Invoke("StartThisLevel",5);
	}
	void Show_End_00()
	{
		ShowText( str10 );
		Invoke("Show_End",7);
		
		// The conversation closes at 7 seconds, but EndThisLevel waits until 16, so there is a 9
		// second gap after the popup ends.
		Invoke("EndThisLevel",16);
	}
	void OnEndThisLevel()
	{
		base.OnEndThisLevel();
		
		state = CurrentState.End;		
		
		Invoke("ShowPopup",0);
		Invoke("Show_End_00",1);
	}
}

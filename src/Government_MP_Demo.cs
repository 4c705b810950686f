/*
 * Plays the same demo texts and timing as the single-player demo government. The opening is
 * delayed 10 seconds, Show_00 to Show_03 lead to StartThisLevel, and OnEndThisLevel sets End and
 * shows str10 before EndThisLevel.
 */
using UnityEngine;

public class Government_MP_Demo : Government
{
	private string str00 = "BOB_LEVEL_DEMO_00";
	private string str01 = "BOB_LEVEL_DEMO_01";
	private string str02 = "BOB_LEVEL_DEMO_02";
	private string str03 = "BOB_LEVEL_DEMO_03";
	private string str10 = "BOB_LEVEL_DEMO_10";
	
	public override void Awake()
	{
		base.Awake();
		
		str00 = ProgressString( str00 );
		str01 = ProgressString( str01 );
		str02 = ProgressString( str02 );
		str03 = ProgressString( str03 );
		str10 = ProgressString( str10 );
	}
	
	void OnGameStarted()
	{
		Invoke("ShowPopup", 10);
		Invoke("Show_00", 11);
	}
	
	void FixedUpdate()
	{	
		CheckGlobalLogic();	
	}
	
	void Show_00()
	{
		ShowText( str00 );
		Invoke("Show_01",16);		
	}
	void Show_01()
	{		
		ShowText( str01 );
		Invoke("Show_02",19);		
	}
	void Show_02()
	{	
		ShowText( str02 );
		Invoke("Show_03",9);	
	}
	void Show_03()
	{
		ShowText( str03 );
		Invoke("Show_End",10);
		
		// The level starts 10 seconds after the conversation is told to end.
		Invoke("StartThisLevel",20);
	}
	void Show_End_00()
	{
		ShowText( str10 );
		Invoke("Show_End",8);
		
		Invoke("EndThisLevel",9);
	}
	void OnEndThisLevel()
	{
		base.OnEndThisLevel();
		
		state = CurrentState.End;		
		
		Invoke("ShowPopup",0);
		Invoke("Show_End_00",1);
	}
}

/*
 * Plays the villain dialogue for level 8. The popup opens 5 seconds after game start, str00 and
 * str01 follow, and OnEndThisLevel later shows str10.
 */
using UnityEngine;

public class Villain_8 : Villain
{
	private string str00 = "NUT_LEVEL_8_00";
	private string str01 = "NUT_LEVEL_8_01";
	private string str10 = "NUT_LEVEL_8_10";
	
	public override void Awake()
	{
		base.Awake();
		
		str00 = ProgressString( str00 );
		str01 = ProgressString( str01 );
		
		str10 = ProgressString( str10 );
	}
	
	void OnGameStarted()
	{
		Invoke("ShowPopup", 5);
		Invoke("Show_00", 6);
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
		Invoke("Show_End",8);		
	}

	void Show_End_00()
	{
		ShowText( str10 );
		Invoke("Show_End",10);
	}

	void OnEndThisLevel()
	{
		// The closing popup waits 16 seconds after OnEndThisLevel, and str10 follows one second
		// later.
		Invoke("ShowPopup",16);
		Invoke("Show_End_00",17);
	}
}

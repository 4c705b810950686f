/*
 * Plays the villain dialogue for level 7. The first popup waits 58 seconds after game start, then
 * str00 to str04 are chained and closed. OnEndThisLevel shows str10 in a new popup but does not
 * change state or end the level.
 */
using UnityEngine;

public class Villain_7 : Villain
{
	private string str00 = "NUT_LEVEL_7_00";
	private string str01 = "NUT_LEVEL_7_01";
	private string str02 = "NUT_LEVEL_7_02";
	private string str03 = "NUT_LEVEL_7_03";
	private string str04 = "NUT_LEVEL_7_04";
	private string str10 = "NUT_LEVEL_7_10";
	
	public override void Awake()
	{
		base.Awake();
		
		str00 = ProgressString( str00 );
		str01 = ProgressString( str01 );
		str02 = ProgressString( str02 );
		str03 = ProgressString( str03 );
		str04 = ProgressString( str04 );
		
		str10 = ProgressString( str10 );
	}
	
	void OnGameStarted()
	{
		Invoke("ShowPopup", 58);
		// Show_00 runs at 59 seconds, one second after its popup opens.
		Invoke("Show_00", 59);
	}
	
	void FixedUpdate()
	{	
		CheckGlobalLogic();	
	}
	
	void Show_00()
	{
		ShowText( str00 );
		Invoke("Show_01",18);		
	}
	void Show_01()
	{		
		ShowText( str01 );
		Invoke("Show_02",15);
	}
	void Show_02()
	{
		ShowText( str02 );
		// str02 and str03 are brief, at 2 and 3 seconds each, before str04 and the close.
		Invoke("Show_03",2);
	}
	void Show_03()
	{
		ShowText( str03 );
		Invoke("Show_04",3);
	}
	void Show_04()
	{		
		ShowText( str04 );
		Invoke("Show_End",6);
	}
	
	void Show_End_00()
	{
		ShowText( str10 );
		Invoke("Show_End",8);
	}

	void OnEndThisLevel()
	{
		Invoke("ShowPopup",0);
		Invoke("Show_End_00",1);
	}
}

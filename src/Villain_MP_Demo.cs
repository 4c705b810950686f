/*
 * Plays the same demo villain keys and timing as the single-player demo. The popup opens at game
 * start, str00 to str03 follow, and the talk closes 13 seconds after str03, with no end-of-level
 * handler.
 */
using UnityEngine;

public class Villain_MP_Demo : Villain
{
	private string str00 = "NUT_LEVEL_DEMO_00";
	private string str01 = "NUT_LEVEL_DEMO_01";
	private string str02 = "NUT_LEVEL_DEMO_02";
	private string str03 = "NUT_LEVEL_DEMO_03";
	
	public override void Awake()
	{
		base.Awake();
		
		str00 = ProgressString( str00 );
		str01 = ProgressString( str01 );
		str02 = ProgressString( str02 );
		str03 = ProgressString( str03 );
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
		Invoke("Show_01",21);		
	}
	void Show_01()
	{		
		ShowText( str01 );
		Invoke("Show_02",15);		
	}
	void Show_02()
	{		
		ShowText( str02 );
		Invoke("Show_03",26);
	}
	
	void Show_03()
	{		
		ShowText( str03 );
		Invoke("Show_End",13);	
	}
}

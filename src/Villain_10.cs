/*
 * Schedules the villain's level 10 dialogue: its popup opens 67 s after the game starts and four
 * localized texts follow by Invoke at 68, 84, 93 and 99 s, with Show_End at 109 s. FixedUpdate
 * calls CheckGlobalLogic every physics step.
 */
using UnityEngine;

public class Villain_10 : Villain
{
	private string str00 = "NUT_LEVEL_10_00";
	private string str01 = "NUT_LEVEL_10_01";
	private string str02 = "NUT_LEVEL_10_02";
	private string str03 = "NUT_LEVEL_10_03";
	
	public override void Awake()
	{
		base.Awake();
						
		// progress strings 
		
		str00 = ProgressString(str00);
		str01 = ProgressString(str01);
		str02 = ProgressString(str02);
		str03 = ProgressString(str03);		
	}
	
	//---------------------------------------------------------------------(A)--

	private void OnGameStarted()
	{
		Invoke("ShowPopup"	,	67 );
		// Show_00 comes 1 s after ShowPopup, because ShowText skips a missing popup.
		Invoke("Show_00"	, 	68);	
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
		Invoke("Show_01",  16);		
	}

	private void Show_01()
	{
		ShowText(str01);
		Invoke("Show_02",  9);		
	}

	private void Show_02()
	{
		ShowText(str02);
		Invoke("Show_03",  6);		
	}
	
	private void Show_03()
	{
		ShowText(str03);
		Invoke("Show_End",  10);		
	}
}

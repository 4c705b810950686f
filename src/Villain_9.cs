/*
 * Plays the villain dialogue for level 9. str00 to str02 are shown from 3 seconds after game
 * start, and str10 is shown after OnEndThisLevel.
 */
using UnityEngine;

public class Villain_9 : Villain
{
	private string str00 = "NUT_LEVEL_9_00";
	private string str01 = "NUT_LEVEL_9_01";
	private string str02 = "NUT_LEVEL_9_02";
	private string str10 = "NUT_LEVEL_9_10";
	
	public override void Awake()
	{
		base.Awake();
		
		str00 = ProgressString( str00 );
		str01 = ProgressString( str01 );
		str02 = ProgressString( str02 );
		
		str10 = ProgressString( str10 );
	}
	
	void OnGameStarted()
	{
		Invoke("ShowPopup", 3);
		Invoke("Show_00", 4);
	}
	
	void FixedUpdate()
	{	
		CheckGlobalLogic();	
	}
	
	void Show_00()
	{
		ShowText( str00 );
		Invoke("Show_01",14);		
	}
	void Show_01()
	{		
		ShowText( str01 );
		// str01 stays on screen 33 seconds before str02.
		Invoke("Show_02",33);		
	}
	void Show_02()
	{		
		ShowText( str02 );
		Invoke("Show_End",10);
	}
	
	void Show_End_00()
	{
		ShowText( str10 );
		Invoke("Show_End",7);
	}

	void OnEndThisLevel()
	{
		// The end dialogue is delayed 8 seconds, and the text arrives one second after its popup.
		Invoke("ShowPopup",8);
		Invoke("Show_End_00",9);
	}
}

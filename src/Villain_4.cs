/*
 * Plays four timed messages starting 22 s after OnGameStarted and one message after the level
 * ends; each step schedules the next by method name, and each sequence ends in Show_End.
 */
using UnityEngine;

public class Villain_4 : Villain {
	
	private string str00 = "NUT_LEVEL_4_00";
	private string str01 = "NUT_LEVEL_4_01";
	private string str02 = "NUT_LEVEL_4_02";
	private string str03 = "NUT_LEVEL_4_03";
	
	private string str10 = "NUT_LEVEL_4_10";
	
	public override void Awake(){
		base.Awake();
		
		//Init Strings
		str00 = ProgressString(str00);
		str01 = ProgressString(str01);
		str02 = ProgressString(str02);
		str03 = ProgressString(str03);
		
		str10 = ProgressString(str10);
	}

	// Use this for initialization
	void OnGameStarted () {
		Invoke ("ShowPopup", 22);
		Invoke ("Show_00", 23);
	}
	
	void FixedUpdate(){
		base.CheckGlobalLogic();
	}
	
	
	void Show_00(){
		ShowText(str00);
		Invoke ("Show_01",6);
	}
	
	void Show_01(){
		ShowText(str01);
		Invoke ("Show_02",11);
	}
	
	void Show_02(){
		ShowText(str02);
		Invoke ("Show_03",16);
	}
	
	void Show_03(){
		ShowText(str03);
		// From OnGameStarted: str00 at 23 s, str03 at 56 s and Show_End at 64 s.
		Invoke ("Show_End",8);
	}
	
	void Show_End_00(){
		ShowText(str10);
		Invoke ("Show_End",6);
	}
	
	void OnEndThisLevel(){
		Invoke ("ShowPopup", 0);
		
		// str10 shows at 1 s and Show_End follows at 7 s.
		Invoke ("Show_End_00", 1);
	}
}

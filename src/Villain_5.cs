/*
 * Plays five timed messages starting 33 s after OnGameStarted and two more after the level ends,
 * and each sequence ends in Show_End. Steps chain through Invoke by method name.
 */
using UnityEngine;

public class Villain_5 : Villain {
	
	private string str00 = "NUT_LEVEL_5_00";
	private string str01 = "NUT_LEVEL_5_01";
	private string str02 = "NUT_LEVEL_5_02";
	private string str03 = "NUT_LEVEL_5_03";
	private string str04 = "NUT_LEVEL_5_04";
	
	private string str10 = "NUT_LEVEL_5_10";
	private string str11 = "NUT_LEVEL_5_11";
	
	public override void Awake(){
		base.Awake();
		
		//Init Strings
		str00 = ProgressString(str00);
		str01 = ProgressString(str01);
		str02 = ProgressString(str02);
		str03 = ProgressString(str03);
		str04 = ProgressString(str04);
		
		str10 = ProgressString(str10);
		str11 = ProgressString(str11);
	}
	
	
	
	// Use this for initialization
	void OnGameStarted () {
		Invoke ("ShowPopup", 33);
		Invoke ("Show_00", 34);
	}
	
	void FixedUpdate(){
		base.CheckGlobalLogic();
	}
	
	
	void Show_00(){
		ShowText(str00);
		Invoke ("Show_01",14);
	}
	
	void Show_01(){
		ShowText(str01);
		// After str00 the messages come 2 to 3 s apart: str01 at 48 s, str02 at 51 s, str03 at 53
		// s, str04 at 56 s, and Show_End at 62 s.
		Invoke ("Show_02",3);
	}
	
	void Show_02(){
		ShowText(str02);
		Invoke ("Show_03",2);
	}
	
	void Show_03(){
		ShowText(str03);
		Invoke ("Show_04",3);
	}
	
	void Show_04(){
		ShowText(str04);
		Invoke ("Show_End",6);
	}
	
	void Show_End_00(){
		ShowText(str10);
		Invoke ("Show_End_01",9);
	}
	
	void Show_End_01(){
		ShowText(str11);
		Invoke ("Show_End",4);
	}
	
	void OnEndThisLevel(){
		Invoke ("ShowPopup", 0);
		
		// str10 shows at 1 s, str11 at 10 s and Show_End at 14 s.
		Invoke ("Show_End_00", 1);
	}
}

/*
 * Plays three timed messages from OnGameStarted and two more from OnEndThisLevel, and each
 * sequence ends in Show_End. It never calls StartThisLevel or EndThisLevel, so it schedules only
 * popups and text.
 */
using UnityEngine;

public class Villain_11 : Villain {
	
	private string str00 = "NUT_LEVEL_11_00";
	private string str01 = "NUT_LEVEL_11_01";
	private string str02 = "NUT_LEVEL_11_02";
	private string str10 = "NUT_LEVEL_11_10";
	private string str11 = "NUT_LEVEL_11_11";
	
	public override void Awake(){
		base.Awake();
		
		//Init Strings
		str00 = ProgressString(str00);
		str01 = ProgressString(str01);
		str02 = ProgressString(str02);
		str10 = ProgressString(str10);
		str11 = ProgressString(str11);
	}
	
	// Use this for initialization
	void OnGameStarted () {
		Invoke ("ShowPopup", 0);
		Invoke ("Show_00", 1);
	}
	
	void FixedUpdate(){
		base.CheckGlobalLogic();
	}
	
	
	void Show_00(){
		ShowText(str00);
		Invoke ("Show_01",13);
	}
	
	void Show_01(){
		ShowText(str01);
		Invoke ("Show_02",12);
	}
	
	void Show_02(){
		ShowText(str02);
		Invoke ("Show_End",10);
	}
	
	void Show_End_00(){
		ShowText(str10);
		Invoke ("Show_End_01",7);
	}
	
	void Show_End_01(){
		ShowText(str11);
		Invoke ("Show_End",11);
	}
	
	void OnEndThisLevel(){
		// Closing timeline: popup at 0 s, str10 at 1 s, str11 at 8 s and Show_End at 19 s.
		Invoke ("ShowPopup", 0);
		
		Invoke ("Show_End_00", 1);
	}
}

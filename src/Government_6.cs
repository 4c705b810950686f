/*
 * Plays four timed intro messages with a robot panel, then calls StartThisLevel; after the level
 * ends it shows two closing messages and calls EndThisLevel. Unlike the closing sequence, the
 * intro waits 16 s after OnGameStarted before its popup.
 */
using UnityEngine;

public class Government_6 : Government {
	
	private string str00 = "BOB_LEVEL_6_00";
	private string str01 = "BOB_LEVEL_6_01";
	private string str02 = "BOB_LEVEL_6_02";
	private string str03 = "BOB_LEVEL_6_03";
	
	private string str10 = "BOB_LEVEL_6_10";
	private string str11 = "BOB_LEVEL_6_11";
	
	public override void Awake(){
		base.Awake();
		
		//Init Strings
		str00 = ProgressString(str00);
		str01 = ProgressString(str01);
		str02 = ProgressString(str02);
		str03 = ProgressString(str03);
		
		str10 = ProgressString(str10);
		str11 = ProgressString(str11);
	}
	
	
	// Use this for initialization
	void OnGameStarted () {
		Invoke ("ShowPopup", 16);
		Invoke ("Show_00", 17);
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
		// The robot panel comes at 40 s after OnGameStarted, between str01 at 31 s and str02 at 47
		// s.
		Invoke("ShowFlameRobot",9);
		Invoke ("Show_02",16);	
	}
	
	void ShowFlameRobot(){
		ShowRobotInfo(3,robotPics[0],15.0f);
	}
	
	void Show_02(){
		ShowText(str02);
		Invoke ("Show_03",10);	
	}
	
	void Show_03(){
		ShowText(str03);
		Invoke ("Show_End",6);
		Invoke ("StartThisLevel",7);	
	}
	
	void Show_End_00(){
		ShowText(str10);
		// str10 stays 17 s, so str11 shows at 18 s and EndThisLevel runs at 29 s after
		// OnEndThisLevel.
		Invoke ("Show_End_01",17);	
	}
	
	void Show_End_01(){
		ShowText(str11);
		Invoke ("Show_End",10);
		Invoke ("EndThisLevel",11);	
	}
	
	void OnEndThisLevel(){
		base.OnEndThisLevel();
		state = Government.CurrentState.End;

		
		Invoke ("ShowPopup", 0);
		
		Invoke ("Show_End_00", 1);
	}
}

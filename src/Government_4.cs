/*
 * Plays eight timed intro messages, with a robot panel during str05 and an upgrade panel during
 * str07, then calls StartThisLevel; OnEndThisLevel waits 7 s before its popup and two closing
 * messages. Every step is one method that shows its text and schedules its successor by name.
 */
using UnityEngine;

public class Government_4 : Government {
	
	private string str00 = "BOB_LEVEL_4_00";
	private string str01 = "BOB_LEVEL_4_01";
	private string str02 = "BOB_LEVEL_4_02";
	private string str03 = "BOB_LEVEL_4_03";
	private string str04 = "BOB_LEVEL_4_04";
	private string str05 = "BOB_LEVEL_4_05";
	private string str06 = "BOB_LEVEL_4_06";
	private string str07 = "BOB_LEVEL_4_07";
	
	private string str10 = "BOB_LEVEL_4_10";
	private string str11 = "BOB_LEVEL_4_11";
	
	public override void Awake(){
		base.Awake();
		
		//Init Strings
		str00 = ProgressString(str00);
		str01 = ProgressString(str01);
		str02 = ProgressString(str02);
		str03 = ProgressString(str03);
		str04 = ProgressString(str04);
		
		str05 = ProgressString(str05);
		str06 = ProgressString(str06);
		str07 = ProgressString(str07);
		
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
		Invoke ("Show_01",10);	
	}
	
	void Show_01(){
		ShowText(str01);
		Invoke ("Show_02",16);	
	}
	
	void Show_02(){
		ShowText(str02);
		Invoke ("Show_03",8);	
	}	
	
	void Show_03(){
		ShowText(str03);
		Invoke ("Show_04",16);	
	}
	
	void Show_04(){
		ShowText(str04);
		Invoke ("Show_05",16);	
	}
	
	void Show_05(){
		ShowText(str05);
		Invoke("ShowFlyRobot",4);
		Invoke ("Show_06",8);	
	}
	
	void ShowFlyRobot(){
		ShowRobotInfo(11,robotPics[0],12.0f);
	}
	
	void Show_06(){
		ShowText(str06);
		Invoke ("Show_07",8);	
	}
	
	void Show_07(){
		ShowText(str07);
		Invoke("ShowFlyUpgrade",1);
		Invoke ("Show_End",8);
		// From OnGameStarted: str05 at 67 s, robot panel at 71 s, str07 at 83 s, upgrade panel at
		// 84 s, Show_End at 91 s and StartThisLevel at 92 s.
		Invoke ("StartThisLevel",9);	
	}
	
	void ShowFlyUpgrade(){
		
		ShowUpgradeInfo(9,upgradePics[0],8.0f);
	}
	
	void Show_End_00(){
		ShowText(str10);
		Invoke ("Show_End_01",8);	
	}
	
	void Show_End_01(){
		ShowText(str11);
		Invoke ("Show_End",8);
		Invoke ("EndThisLevel",9);	
	}
	
	void OnEndThisLevel(){
		base.OnEndThisLevel();
		state = Government.CurrentState.End;

		
		// The 7 s delay holds back the closing sequence, so str10 follows at 8 s, str11 at 16 s
		// and EndThisLevel at 25 s.
		Invoke ("ShowPopup", 7);
		
		Invoke ("Show_End_00", 8);
	}
}

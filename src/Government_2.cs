/*
 * Runs a timed intro of four messages, with a robot panel and an upgrade panel, then calls
 * StartThisLevel; after the level ends it shows two closing messages and calls EndThisLevel. Each
 * step shows its text and schedules the next step by method name with Invoke, so renaming a method
 * breaks the chain without a compile error.
 */
using UnityEngine;

public class Government_2 : Government {
	
	private string str00 = "BOB_LEVEL_2_00";
	private string str01 = "BOB_LEVEL_2_01";
	private string str02 = "BOB_LEVEL_2_02";
	private string str03 = "BOB_LEVEL_2_03";
	
	private string str10 = "BOB_LEVEL_2_10";
	private string str11 = "BOB_LEVEL_2_11";
	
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
		Invoke ("ShowPopup", 0);
		Invoke ("Show_00", 1);
	}
	
	void FixedUpdate(){
		base.CheckGlobalLogic();
	}
	
	
	void Show_00(){
		ShowText(str00);
		Invoke("ShowIceRobot",3);
		Invoke ("Show_01",10);	
	}
	
	void ShowIceRobot(){
		// Needs robotPics to hold at least one element.
		ShowRobotInfo(4,robotPics[0],13.0f);
	}
	
	void Show_01(){
		ShowText(str01);
		Invoke("ShowIceTimeUpgrade",8);
		Invoke ("Show_02",12);	
	}
	
	void Show_02(){
		ShowText(str02);
		Invoke ("Show_03",11);	
	}
	
	void Show_03(){
		ShowText(str03);
		Invoke ("Show_End",13);
		Invoke ("StartThisLevel",14);	
	}
	
	void ShowIceTimeUpgrade(){
		// Show Time Upgrade
		ShowUpgradeInfo(10,upgradePics[0],16.0f);
	}
	
	void Show_20(){
		ShowText(str10);
		Invoke ("Show_21",10);	
	}
	
	void Show_21(){
		ShowText(str11);
		Invoke ("Show_End",12);
		Invoke ("EndThisLevel",13);	
	}
	
	void OnEndThisLevel(){
		base.OnEndThisLevel();
		state = Government.CurrentState.End;

		
		Invoke ("ShowPopup", 0);
		
		// Closing timeline from here: popup at 0 s, str10 at 1 s, str11 at 11 s, Show_End at 23 s
		// and EndThisLevel at 24 s.
		Invoke ("Show_20", 1);
	}
}

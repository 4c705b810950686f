/*
 * Plays ten timed intro messages, with a robot panel shown 2 s into str03 and an upgrade panel 1 s
 * into str05, then calls StartThisLevel; after the level ends it shows two closing messages and
 * calls EndThisLevel. Each Show step shows one string that ProgressString returned in Awake and
 * schedules the next step by method name. Every delay therefore counts from the step that sets it,
 * and inserting a message means repointing the previous step's Invoke.
 */
using UnityEngine;

public class Government_7 : Government {
	
	private string str00 = "BOB_LEVEL_7_00";
	private string str01 = "BOB_LEVEL_7_01";
	private string str02 = "BOB_LEVEL_7_02";
	private string str03 = "BOB_LEVEL_7_03";
	private string str04 = "BOB_LEVEL_7_04";
	private string str05 = "BOB_LEVEL_7_05";
	private string str06 = "BOB_LEVEL_7_06";
	private string str07 = "BOB_LEVEL_7_07";
	private string str08 = "BOB_LEVEL_7_08";
	private string str09 = "BOB_LEVEL_7_09";
	
	private string str10 = "BOB_LEVEL_7_10";
	private string str11 = "BOB_LEVEL_7_11";
	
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
		str08 = ProgressString(str08);
		str09 = ProgressString(str09);
		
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
		Invoke("Show_02",7);	
	}
	
	void Show_02(){
		ShowText(str02);
		Invoke ("Show_03",8);	
	}	
	
	void Show_03(){
		ShowText(str03);
		Invoke("ShowOilRobot",2);
		Invoke ("Show_04",10);	
	}
	
	void Show_04(){
		ShowText(str04);
		Invoke ("Show_05",12);	
	}
	
	void Show_05(){
		ShowText(str05);
		Invoke("ShowOilUpgrade",1);
		Invoke ("Show_06",20);	
	}
	
	void Show_06(){
		ShowText(str06);
		Invoke ("Show_07",18);	
	}
	
	void Show_07(){
		ShowText(str07);
		Invoke ("Show_08",10);	
	}
	
	void Show_08(){
		ShowText(str08);
		Invoke ("Show_09",4);	
	}
	
	void Show_09(){
		ShowText(str09);
		Invoke ("Show_End",4);
		// From OnGameStarted: str09 at 100 s, Show_End at 104 s and StartThisLevel at 105 s.
		Invoke ("StartThisLevel",5);	
	}
	
	void ShowOilRobot(){
		// Scheduled from Show_03 without scheduling anything itself, so it runs alongside the text
		// chain.
		ShowRobotInfo(6,robotPics[0],19.0f);
	}
	
	void ShowOilUpgrade(){
		ShowUpgradeInfo(11,upgradePics[0],9.0f);
	}
	
	void Show_End_00(){
		ShowText(str10);
		Invoke ("Show_End_01",10);	
	}
	
	void Show_End_01(){
		ShowText(str11);
		Invoke ("Show_End",11);
		Invoke ("EndThisLevel",12);	
	}
	
	void OnEndThisLevel(){
		base.OnEndThisLevel();
		state = Government.CurrentState.End;

		
		// Closing timeline: popup at 9 s, str10 at 10 s, str11 at 20 s, Show_End at 31 s and
		// EndThisLevel at 32 s.
		Invoke ("ShowPopup", 9);
		
		Invoke ("Show_End_00", 10);
	}
}

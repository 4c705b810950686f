/*
 * Plays a timed text sequence around a level: OnGameStarted schedules a popup, one message and
 * then StartThisLevel, and OnEndThisLevel schedules a popup and two closing messages before
 * EndThisLevel.
 */
using UnityEngine;

public class Government_12 : Government {
	
	private string str00 = "BOB_LEVEL_12_00";
	
	private string str10 = "BOB_LEVEL_12_10";
	private string str11 = "BOB_LEVEL_12_11";
	
	public override void Awake(){
		base.Awake();
		
		//Init Strings
		str00 = ProgressString(str00);
		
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
		// Delays count from Show_00, so Show_End runs at 9 s and StartThisLevel at 10 s after
		// OnGameStarted.
		Invoke ("Show_End",8);
		Invoke ("StartThisLevel",9);	
	}
	
	void Show_End_00(){
		ShowText(str10);
		Invoke ("Show_End_01",9f);
	}
	
	void Show_End_01(){
		ShowText(str11);
		Invoke ("Show_End",10);
		Invoke ("EndThisLevel",11);	
	}
	
	void OnEndThisLevel(){
		base.OnEndThisLevel();
		state = Government.CurrentState.End;
		
		Invoke ("ShowPopup", 11);
		
		
		Invoke ("Show_End_00", 12);
	}
}

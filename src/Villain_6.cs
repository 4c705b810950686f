/*
 * Plays three timed messages from OnGameStarted and ends with Show_End; this class defines no
 * OnEndThisLevel handler.
 */
using UnityEngine;

public class Villain_6 : Villain {
	
	private string str00 = "NUT_LEVEL_6_00";
	private string str01 = "NUT_LEVEL_6_01";
	private string str02 = "NUT_LEVEL_6_02";

	
	public override void Awake(){
		base.Awake();
		
		//Init Strings
		str00 = ProgressString(str00);
		str01 = ProgressString(str01);
		str02 = ProgressString(str02);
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
		Invoke ("Show_02",14);
	}
	
	void Show_02(){
		ShowText(str02);
		// From OnGameStarted: str00 at 1 s, str01 at 11 s, str02 at 25 s and Show_End at 32 s.
		Invoke ("Show_End",7);
	}
}

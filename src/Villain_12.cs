/*
 * Shows one message 1 s after a popup once the level ends, then Show_End 10 s later; it has no
 * intro sequence.
 */
using UnityEngine;

public class Villain_12 : Villain {
	
	private string str10 = "NUT_LEVEL_12_10";

	
	public override void Awake(){
		base.Awake();
		

		
		str10 = ProgressString(str10);
		

		
	}
	
	void FixedUpdate(){
		base.CheckGlobalLogic();
	}
	
	
	void Show_End_00(){
		ShowText(str10);
		Invoke ("Show_End",10);
	}
	
	void OnEndThisLevel(){
		Invoke ("ShowPopup", 0);
		
		Invoke ("Show_End_00", 1);
	}
}

using UnityEngine;

public class Level_3 : LevelBehaviour
{

	// Use this for initialization
	void OnStartThisLevel(){
		// Setup first robot production
		// Start Setup Player
		playerControl.BroadcastMessage("OnSetMoneyPerTime", 1);
		playerControl.BroadcastMessage("OnSetUpdateMoneyInSec", 1.5f);
		playerControl.BroadcastMessage("OnActivateMoneyPerTime");
		playerControl.BroadcastMessage("OnActivateRobotProduction");
		
		playerControl.BroadcastMessage("OnSetEquipRobotReleaseTime", equipRobotIntervall);
		
		// Start Setup AI
		aiControl = GameObject.Find ("PlayerOpponentAI");
		aiControl.BroadcastMessage("OnActivateAI");
		
		// Start Special Weapon Script
		special1 = GameObject.Find ("/Base_1/SpecialWeapon");
		special2 = GameObject.Find ("/Base_2/SpecialWeapon");

		special1.BroadcastMessage("OnSetSpecialLimit",specialLimit1);
		special2.BroadcastMessage("OnSetSpecialLimit",specialLimit2);
		
		// Start Government
		GameObject.Find ("Government").SendMessage("OnSetSpecialLimit", specialLimit1);
		
	}
}

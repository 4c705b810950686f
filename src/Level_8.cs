/*
 * Starts level 8 play. It sets up income and robot production on the player, activates the
 * opponent AI, and gives both bases' SpecialLevelCrystal and the Government their special limits.
 */
using UnityEngine;

public class Level_8 : LevelBehaviour
{	
	void OnStartThisLevel()
	{		
		playerControl.BroadcastMessage("OnSetMoneyPerTime",1);
		playerControl.BroadcastMessage("OnSetUpdateMoneyInSec",1.5f);
		
		playerControl.BroadcastMessage("OnActivateMoneyPerTime");
		playerControl.BroadcastMessage("OnActivateRobotProduction");
		
		playerControl.BroadcastMessage("OnSetEquipRobotReleaseTime",equipRobotIntervall);
		
		// These GameObject.Find calls run when the level starts, so the named objects must exist
		// in the scene by then or the following calls fail.
		aiControl = GameObject.Find("PlayerOpponentAI");
		aiControl.BroadcastMessage("OnActivateAI");		
		
		special1 = GameObject.Find("/Base_1/SpecialLevelCrystal");
		special2 = GameObject.Find("/Base_2/SpecialLevelCrystal");		
		
		special1.BroadcastMessage("OnSetSpecialLimit",specialLimit1);
		special2.BroadcastMessage("OnSetSpecialLimit",specialLimit2);
		
		// Government receives only specialLimit1, the first base's limit.
		GameObject.Find("Government").SendMessage("OnSetSpecialLimit",specialLimit1);
	}
}

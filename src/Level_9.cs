/*
 * Starts level 9 play. It sets up player income and robot production, activates the opponent AI,
 * and applies the special limits to both bases' SpecialLevelHell and to Government.
 */
using UnityEngine;

public class Level_9 : LevelBehaviour
{	
	void OnStartThisLevel()
	{		
		playerControl.BroadcastMessage("OnSetMoneyPerTime",1);
		playerControl.BroadcastMessage("OnSetUpdateMoneyInSec",1.5f);
		
		playerControl.BroadcastMessage("OnActivateMoneyPerTime");
		playerControl.BroadcastMessage("OnActivateRobotProduction");
		
		playerControl.BroadcastMessage("OnSetEquipRobotReleaseTime",equipRobotIntervall);
		
		// The AI object is looked up by name when the level starts, so it must exist then.
		aiControl = GameObject.Find("PlayerOpponentAI");
		aiControl.BroadcastMessage("OnActivateAI");		
		
		special1 = GameObject.Find("/Base_1/SpecialLevelHell");
		special2 = GameObject.Find("/Base_2/SpecialLevelHell");		
		
		special1.BroadcastMessage("OnSetSpecialLimit",specialLimit1);
		special2.BroadcastMessage("OnSetSpecialLimit",specialLimit2);
		
		// Only specialLimit1, the first base's limit, goes to Government.
		GameObject.Find("Government").SendMessage("OnSetSpecialLimit",specialLimit1);
	}
}

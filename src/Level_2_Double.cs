/*
 * When the level starts, sends the player's money settings (1 and 1.5) and robot-production
 * settings, switches on the opponent AI, and passes specialLimit1 to the Government object.
 */
using UnityEngine;

public class Level_2_Double : LevelBehaviour
{
	private void OnStartThisLevel()
	{
		// BroadcastMessage reaches every component on playerControl and its children that has a
		// method of that name.
		playerControl.BroadcastMessage("OnSetMoneyPerTime", 1);
		playerControl.BroadcastMessage("OnSetUpdateMoneyInSec", 1.5f);
		playerControl.BroadcastMessage("OnActivateMoneyPerTime");
		playerControl.BroadcastMessage("OnActivateRobotProduction");
		playerControl.BroadcastMessage("OnSetEquipRobotReleaseTime", equipRobotIntervall);

		// Needs a scene object named PlayerOpponentAI; otherwise Find returns null and the
		// broadcast throws.
		aiControl = GameObject.Find("PlayerOpponentAI");

		aiControl.BroadcastMessage("OnActivateAI");

		GameObject government = GameObject.Find("Government");

		government.SendMessage("OnSetSpecialLimit", specialLimit1);
	}
}

/*
 * On level start every peer gives the local Government object specialLimit1. Then the server alone
 * sends each player controller its money and robot-production settings and gives each base's
 * SpecialLevelCrystal its own limit, all by RPC.
 */
using UnityEngine;

public class Level_MP_2 : LevelBehaviour
{
	private void OnStartThisLevel()
	{
		// This part runs on clients too, because it comes before the server check.
		GameObject government = GameObject.Find("Government");

		government.SendMessage("OnSetSpecialLimit", specialLimit1);

        //if we are not a server we return
        if (!Network.isServer)
            return;

        // RPCMode.All runs each call on every connected peer, the server included, so clients
        // receive these settings only through the server's calls.
        foreach (GameObject player in playerControllers)
        {
            player.networkView.RPC("RPCSetMoneyPerTime", RPCMode.All, 1);
            player.networkView.RPC("RPCSetUpdateMoneyInSec", RPCMode.All, 1.5f);
            player.networkView.RPC("RPCActivateMoneyPerTime", RPCMode.All);

            player.networkView.RPC("RPCActivateRobotProduction", RPCMode.All);
            player.networkView.RPC("RPCSetEquipRobotReleaseTime", RPCMode.All, equipRobotIntervall);
        }

        // A leading slash looks the path up from a root object. Base_1 gets specialLimit1 and
        // Base_2 gets specialLimit2, so the two sides can hold different limits.
        special1 = GameObject.Find("/Base_1/SpecialLevelCrystal");
        special2 = GameObject.Find("/Base_2/SpecialLevelCrystal");
        special1.networkView.RPC("RPCSetSpecialLimit", RPCMode.All, specialLimit1);
        special2.networkView.RPC("RPCSetSpecialLimit", RPCMode.All, specialLimit2);
	}
}

/*
 * Gives spy robots that enter this trigger the opposing team number and a portal end as their last
 * waypoint.
 */
using UnityEngine;

public class SpyJumpLogic : MonoBehaviour {
  private Transform lastWaypoint;
  public int opponentTeamNumber = -1;
  
  void OnGameStarted() {
    // Opponent team 1 maps to Base_2's portal; any other value, including the default -1, maps to
    // Base_1's.
    if(opponentTeamNumber == 1) {
      lastWaypoint = GameObject.Find("/Base_2/Portals/PortalEnd").transform;
    } else {
      lastWaypoint = GameObject.Find("/Base_1/Portals/PortalEnd").transform;
    }
  }
  
  void OnTriggerEnter(Collider col) {
	if(col.name == "SpyRobot(Clone)") {
	  col.gameObject.SendMessage("OnSetOpponentTeam", opponentTeamNumber);
	  col.gameObject.SendMessage("OnSetLastWaypoint", lastWaypoint);
	}
  }
}

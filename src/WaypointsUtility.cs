/*
 * Builds per-player waypoint chains from each scene on first use and returns the base-route
 * waypoint that follows a given one. Each chain is read by descending from
 * "/LevelLogic/P{n}_WP2Base" through nested children named "Waypoint" (or "FlyWaypoint"), so list
 * order is path order.
 */
using UnityEngine;
using System.Collections.Generic;


public static class WaypointsUtility {
    private const int maxPlayers = 4;

  
    /// <summary>
    /// Indexed by team number minus one; a missing root object leaves that team's lists empty.
    /// </summary>
    private static List<Transform>[] wayToBaseWPs = new List<Transform>[maxPlayers];
    public static List<Transform>[] wayToFlyWPs = new List<Transform>[maxPlayers];
    
  private static bool classInited = false;
  private static GameObject levelLogic; // the scene object the chains were read under
    
    private static void Init() {
        const string pathStr = "/LevelLogic/";
        levelLogic = GameObject.Find("/LevelLogic");
        for (int idx = 0; idx < maxPlayers; idx++) {
            wayToBaseWPs[idx] = new List<Transform>();
            wayToFlyWPs[idx] = new List<Transform>();
            
            GameObject tempObj1 = GameObject.Find(pathStr + "P" + (idx+1).ToString() + "_WP2Base");
            Transform t1 = (tempObj1 == null) ? null : tempObj1.transform;
        
            Transform t2 = (tempObj1 == null) ? null : tempObj1.transform;
        
            // Each Find searches only direct children, so a chain P1_WP2Base/Waypoint/Waypoint
            // yields two entries, outermost first.
            while (t1 != null) {
                t1 = t1.Find("Waypoint");
                if (t1 != null) {
                    wayToBaseWPs[idx].Add(t1);
                }
            }
            while(t2 != null) {
        t2 = t2.Find("FlyWaypoint");
                if(t2 != null) {
                    wayToFlyWPs[idx].Add(t2);
                }
            }
        }
    
    classInited = true;
    }

    public static Transform GetNextWayPoint(int teamNumber, Transform who, WaypointAI currentTarget, Transform currentTransform) {
      if(!classInited || levelLogic == null) {
        Init();
      }
      
      // Team numbers outside 1 to 4 make the array access throw.
      int teamIndex = teamNumber - 1;
      
      switch(currentTarget)
      {
      case WaypointAI.AttackBase:
        {
          foreach (Transform wp in wayToBaseWPs[teamIndex]) {
            // With no current waypoint the route starts at its first entry; otherwise the result
            // is the child of currentTransform. The last waypoint, or any target other than
            // AttackBase, yields null.
            if(currentTransform == null) {
              return wp;
            }
            
            if(wp.parent == currentTransform) {
              return wp;
            }
          }
          break;
        }
      default:
        break;
      }
      
      return null;
    }
}

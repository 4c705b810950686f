/*
 * Pairs a waypoint with the transform holding it and a free flag.
 */
using UnityEngine;


public class StartWaypoint {
    public Transform waypoint;
    public Transform whoLockedIt;
    /// <summary>
    /// Starts true; the constructor leaves it unchanged.
    /// </summary>
    public bool isFree = true;
	
	public StartWaypoint (Transform waypoint, Transform whoLockedIt)
	{
		this.waypoint = waypoint;
		this.whoLockedIt = whoLockedIt;
	}
}

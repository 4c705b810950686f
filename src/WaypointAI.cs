/*
 * What a robot is heading for along the waypoints (WaypointsUtility).
 */
using UnityEngine;

public enum WaypointAI
{
	AttackBase
}

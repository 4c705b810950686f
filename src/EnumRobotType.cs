/*
 * Indices into GameLogic's table of allowed robot types (robot ids 0 to 12). The named values are
 * the robots the demo version allows; they are the ids LevelBehaviour gives the demo's
 * multiplayer match: 0, 1, 4, 5, 9 and 11.
 */
using UnityEngine;

public enum EnumRobotType
{
	WARRIOR_R4S43 = 0,
	WARRIOR_R4S43_ = 1,
	WARRIOR_WERNER_VOERMAN = 4,
	WARRIOR_WERNER_VOERMAN_ = 5,
	WARRIOR_D18 = 9,
	WARRIOR_48OLY3 = 11,
	NUM_ROBOT_TYPES = 13
}

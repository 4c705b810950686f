/*
 * Plain data holders for a robot type's name, description and cost, optionally paired with its
 * upgrade list.
 */
using UnityEngine;

public class RobotType
{
	public int					iRobotID = 0;
	public string				strRobotName = "Pistol";
	public string				strRobotDesc = "Desc";
	public int					cost = 5;
};

public class RobotTypeWithUpgrades
{
	public RobotType robot;
	public System.Collections.Generic.List<UpgradeItem> upgrades;
}

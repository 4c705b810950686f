/*
 * Builds and serves an in-memory catalog for a robot game: fourteen upgrade items, thirteen robot
 * types, and, for each robot, a list of cloned upgrade items with robot-specific impact values.
 * Awake fills the three lists in a fixed order, because the per-robot build looks items up in the
 * first two. Start then loads an icon texture and an "_Over" texture for each upgrade index.
 * Callers query by numeric ID. Lookups scan the lists linearly, the per-robot lookup copies the
 * purchase flag from the shared catalog item onto the robot's copy, and two hard-coded switches
 * map upgrades to robots and robots to upgrades. Two click handlers open and close an upgrade menu
 * prefab, finding its GameObject by a temporary rename.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// As a MonoBehaviour, Unity calls its Awake before its Start, and every query below depends on the
/// lists Awake builds.
/// </summary>
public class UpgradeLogic : MonoBehaviour 
{
	/// <summary>
	/// Public, so Unity serializes it and it can be set in the Inspector;
	/// OnClickedOnRobotProducerLeft instantiates it at the world origin.
	/// </summary>
	public Transform prefabUpgradeMenu;
	
	public Transform currentFlyingRobot;
	
	/// <summary>
	/// Holds the one open menu instance. Unity's overloaded == makes it compare equal to null once
	/// it is destroyed, which is what lets the left-click handler open it again.
	/// </summary>
	private Object instPrefabUpgradeMenu;
	/// <summary>
	/// Robot type catalog, filled by LoadRobotData with iRobotID 0 to 12 in ascending order.
	/// </summary>
	public List<RobotType> robots = new List<RobotType>();
	/// <summary>
	/// Shared upgrade catalog with upgradeID 0 to 13. Its bought flags are the ones
	/// GetUpgrade(robot, upgrade) copies onto the per-robot items.
	/// </summary>
	public List<UpgradeItem> upgrades = new List<UpgradeItem>();

	/// <summary>
	/// One entry per robot type. Each entry holds upgrade items obtained through Clone, with
	/// defaultImpact and upgradeImpact overridden per robot in LoadRobotAndUpgrades.
	/// </summary>
	public List<RobotTypeWithUpgrades> robotsWithUpgrades = new List<RobotTypeWithUpgrades>();
	/// <summary>
	/// Filled in Start with one entry per upgrade index, so textures[i] is the icon of upgrade i;
	/// texturesOver runs in parallel with the _Over variants.
	/// </summary>
	List<Texture2D> textures = new List<Texture2D>();
	List<Texture2D> texturesOver = new List<Texture2D>();

	//Index is ID
	public int GetCountRobots()
	{
		// Counts the list rather than returning a fixed number, so it is 13 after Awake and 0 if
		// read before Awake runs.
		return robots.Count;
	}
	
	public RobotType GetRobotType(int iRobotID)
	{
		// Scans by iRobotID rather than by list index, so the result does not depend on list
		// order. The first match wins, and an unknown ID falls through to null.
		foreach(RobotType type in robots)
		{
			if(type.iRobotID == iRobotID)
				return type;
		}	
		return null;
	}
	
	public UpgradeItem GetUpgrade(int upgradeID)
	{
		// Same linear scan over the shared catalog. It returns the catalog item itself, so setting
		// bought on that item is what GetUpgrade(robot, upgrade) later reads.
		foreach(UpgradeItem item in upgrades)
		{
			if(item.upgradeID == upgradeID)
				return item;
		}	
		return null;
	}

	public UpgradeItem GetUpgrade(int iRobotID, int upgradeID)
	{
		// The shared item is fetched first because it carries the purchase state; the robot's own
		// item only gets that state copied in below.
		UpgradeItem itemTemp = GetUpgrade(upgradeID);

		foreach(RobotTypeWithUpgrades robotTypeUpgrade in robotsWithUpgrades)
		{
			if(robotTypeUpgrade.robot.iRobotID == iRobotID)
			{
				foreach(UpgradeItem item in robotTypeUpgrade.upgrades)
				{
					if(item.upgradeID == upgradeID)
					{
						// Syncs the robot's item on every lookup, so a purchase recorded on the
						// shared item shows up here without updating every robot list. This relies
						// on each upgrade in a robot list also existing in the catalog, which
						// holds because LoadRobotAndUpgrades obtains every item through
						// GetUpgrade.
						item.bought = itemTemp.bought;
						return item;
					}
				}
			}
		}	
		// Null when no robot list has this iRobotID or when its list lacks the upgrade. For
		// example, GetUpgrade(3, 1) gives null because robot 3's list holds only upgrades 0, 2, 3
		// and 4.
		return null;
	}

	// Use this for initialization
	void Awake()
	{
		LoadUpgradeData();
		LoadRobotData();

		// Must run after both loaders. It calls GetRobotType and GetUpgrade, and a lookup into a
		// still-empty list returns null, which would make the following Clone call throw
		// NullReferenceException.
		LoadRobotAndUpgrades();
	}

	/// <summary>
	/// Start runs after Awake, so the icon lists stay empty until then, and GetUpgradeTexture
	/// throws if called earlier.
	/// </summary>
	void Start()
	{
		// The bound 14 matches upgrade IDs 0 to 13, so index i of both texture lists lines up with
		// upgrade i. For i = 3, the paths end in Upgrade_3 and Upgrade_3_Over.
		for(int i = 0; i < 14; i++)
		{
			Texture2D textureTemp = (Texture2D) ResourceManager.GetInstance().GetResource("Textures/InGame/IconsUpgrade/Upgrade_"+i, typeof(Texture2D));
			Texture2D texturetempOver = (Texture2D) ResourceManager.GetInstance().GetResource("Textures/InGame/IconsUpgrade/Upgrade_"+i + "_Over", typeof(Texture2D));
			textures.Add(textureTemp);
			texturesOver.Add(texturetempOver);
		}
	}

	//Resolve upgrades of the robots
	public List<RobotType> GetInvolvedRobots(int iUpgradeID)
	{
		// This local list shadows the robots field, so the catalog itself is not modified; the
		// returned entries are the catalog's RobotType objects.
		List<RobotType> robots = new List<RobotType>();

		// Hard-coded answer to which robot types can take upgrade iUpgradeID. An ID outside 0 to
		// 13 matches no case and yields an empty list.
		switch(iUpgradeID)
		{
		// Upgrades 0 and 4 go to all 13 robot types, so the loop walks IDs 0 to 12, and each robot
		// list built in LoadRobotAndUpgrades contains both.
		case 0:
			for(int i = 0; i < 13; i++)
			{
				robots.Add(GetRobotType(i));
			}
			break;
		case 1:
			// Upgrade 1 is offered to nine robot types. Robots 3, 6, 9 and 10 are left out, and
			// their lists in LoadRobotAndUpgrades have no upgrade 1 either.
			robots.Add(GetRobotType(0));
			robots.Add(GetRobotType(1));
			robots.Add(GetRobotType(2));
			robots.Add(GetRobotType(4));
			robots.Add(GetRobotType(5));
			robots.Add(GetRobotType(7));
			robots.Add(GetRobotType(8));
			robots.Add(GetRobotType(11));
			robots.Add(GetRobotType(12));
			break;
		case 2:
			// Upgrade 2 leaves out robots 7, 9 and 10, which also have no upgrade 2 in their lists
			// in LoadRobotAndUpgrades.
			robots.Add(GetRobotType(0));
			robots.Add(GetRobotType(1));
			robots.Add(GetRobotType(2));
			robots.Add(GetRobotType(3));
			robots.Add(GetRobotType(4));
			robots.Add(GetRobotType(5));
			robots.Add(GetRobotType(6));
			robots.Add(GetRobotType(8));
			robots.Add(GetRobotType(11));
			robots.Add(GetRobotType(12));
			break;
		case 3:
			robots.Add(GetRobotType(0));
			robots.Add(GetRobotType(1));
			robots.Add(GetRobotType(2));
			robots.Add(GetRobotType(3));
			robots.Add(GetRobotType(4));
			robots.Add(GetRobotType(5));
			robots.Add(GetRobotType(6));
			robots.Add(GetRobotType(7));
			robots.Add(GetRobotType(9));
			robots.Add(GetRobotType(11));
			robots.Add(GetRobotType(12));
			break;
		case 4:
			for(int i = 0; i < 13; i++)
			{
				robots.Add(GetRobotType(i));
			}
			break;
		// Cases 5 to 13 each name a single robot type. For example, upgrade 10 goes only to robot
		// 4, the one list into which LoadRobotAndUpgrades puts upgrade 10.
		case 5:
			robots.Add(GetRobotType(2));
			break;
		case 6:
			robots.Add(GetRobotType(7));
			break;
		case 7:
			robots.Add(GetRobotType(10));
			break;
		case 8:
			robots.Add(GetRobotType(10));
			break;
		case 9:
			robots.Add(GetRobotType(11));
			break;
		case 10:
			robots.Add(GetRobotType(4));
			break;
		case 11:
			robots.Add(GetRobotType(6));
			break;
		case 12:
			robots.Add(GetRobotType(9));
			break;
		case 13:
			robots.Add(GetRobotType(12));
			break;
		}

		return robots;
	}

	public List<UpgradeItem> GetInvolvedUpgrades(int iRobotID)
	{
		// Items come from GetUpgrade(robot, upgrade), so each is the robot's own item with bought
		// refreshed from the shared catalog. A pair missing from the robot's list would add a null
		// entry.
		List<UpgradeItem> upgrades = new List<UpgradeItem>();

		// A robot ID outside 0 to 12 matches no case, and the method returns an empty list.
		switch(iRobotID)
		{
		case 0:
			// Robots 0 and 1 take upgrades 0 to 4, and robot 2 takes 0 to 5, so a loop stands in
			// for the one-by-one calls used in the other cases.
			for(int i = 0; i < 5; i++)
				upgrades.Add(GetUpgrade(0, i));
			break;
		case 1:
			for(int i = 0; i < 5; i++)
				upgrades.Add(GetUpgrade(1, i));
			break;
		case 2:
			for(int i = 0; i < 6; i++)
				upgrades.Add(GetUpgrade(2, i));
			break;
		case 3:
			// Robot 3 skips upgrade 1, so its upgrades are listed one by one.
			upgrades.Add(GetUpgrade(3, 0));
			upgrades.Add(GetUpgrade(3, 2));
			upgrades.Add(GetUpgrade(3, 3));
			upgrades.Add(GetUpgrade(3, 4));
			break;
		case 4:
			upgrades.Add(GetUpgrade(4, 0));
			upgrades.Add(GetUpgrade(4, 1));
			upgrades.Add(GetUpgrade(4, 2));
			upgrades.Add(GetUpgrade(4, 3));
			upgrades.Add(GetUpgrade(4, 4));
			upgrades.Add(GetUpgrade(4, 10));
			break;
		case 5:
			upgrades.Add(GetUpgrade(5, 0));
			upgrades.Add(GetUpgrade(5, 1));
			upgrades.Add(GetUpgrade(5, 2));
			upgrades.Add(GetUpgrade(5, 3));
			upgrades.Add(GetUpgrade(5, 4));
			break;
		case 6:
			upgrades.Add(GetUpgrade(6, 0));
			upgrades.Add(GetUpgrade(6, 2));
			upgrades.Add(GetUpgrade(6, 3));
			upgrades.Add(GetUpgrade(6, 4));
			upgrades.Add(GetUpgrade(6, 11));
			break;
		case 7:
			upgrades.Add(GetUpgrade(7, 0));
			upgrades.Add(GetUpgrade(7, 1));
			upgrades.Add(GetUpgrade(7, 3));
			upgrades.Add(GetUpgrade(7, 4));
			upgrades.Add(GetUpgrade(7, 6));
			break;
		case 8:
			upgrades.Add(GetUpgrade(8, 0));
			upgrades.Add(GetUpgrade(8, 1));
			upgrades.Add(GetUpgrade(8, 2));
			upgrades.Add(GetUpgrade(8, 4));
			break;
		case 9:
			upgrades.Add(GetUpgrade(9, 0));
			upgrades.Add(GetUpgrade(9, 3));
			upgrades.Add(GetUpgrade(9, 4));
			upgrades.Add(GetUpgrade(9, 12));
			break;
		case 10:
			// Callers receive the items in the order 0, 4, 8, 7, which differs from the stored
			// order 0, 4, 7, 8 for robot 10.
			upgrades.Add(GetUpgrade(10, 0));
			upgrades.Add(GetUpgrade(10, 4));
			upgrades.Add(GetUpgrade(10, 8));
			upgrades.Add(GetUpgrade(10, 7));
			break;
		case 11:
			upgrades.Add(GetUpgrade(11, 0));
			upgrades.Add(GetUpgrade(11, 1));
			upgrades.Add(GetUpgrade(11, 2));
			upgrades.Add(GetUpgrade(11, 3));
			upgrades.Add(GetUpgrade(11, 4));
			upgrades.Add(GetUpgrade(11, 9));
			break;
		case 12:
			upgrades.Add(GetUpgrade(12, 0));
			upgrades.Add(GetUpgrade(12, 1));
			upgrades.Add(GetUpgrade(12, 2));
			upgrades.Add(GetUpgrade(12, 3));
			upgrades.Add(GetUpgrade(12, 4));
			upgrades.Add(GetUpgrade(12, 13));
			break;
		}

		return upgrades;
	}

	public int GetUnitCost(int iRobotID)
	{
		RobotType type = GetRobotType(iRobotID);
		// GetRobotType returns null for an unknown ID, so reading cost then throws
		// NullReferenceException. For ID 11 the result is 180.
		return type.cost;
	}

	public Texture2D GetUpgradeTexture(int upgradeID)
	{
		// Indexes by position, which relies on Start having added the icon for upgrade i at index
		// i. An ID outside 0 to 13, or any ID before Start, throws ArgumentOutOfRangeException.
		return textures[upgradeID];
	}

	/// <summary>
	/// Toggles the upgrade menu: one click creates it and the next destroys it. Being private, it
	/// is reached from this class or through Unity's name-based messaging.
	/// </summary>
	void OnClickedOnRobotProducerLeft()
	{
		if(instPrefabUpgradeMenu == null)
		{
			// Instantiate returns Object, and the cast to Transform holds because the prefab field
			// is a Transform. The result is kept so a later click can destroy it.
			instPrefabUpgradeMenu = (Transform) Object.Instantiate(prefabUpgradeMenu, Vector3.zero, Quaternion.identity);
			
			// BroadcastMessage needs the instance's GameObject, which ObjectToGameObject finds by
			// name.
			GameObject go = ObjectToGameObject(instPrefabUpgradeMenu);
			// Transform.Find with a plain name searches only direct children. If no child has that
			// name, Find returns null and reading .gameObject throws.
			GameObject parent = transform.Find("BlankRobotProducer").gameObject;
			
			// Sends the producer child to every component on the menu and its children that
			// defines OnSetAnchorPoint. With the default options, Unity logs an error if no
			// component handles it.
			go.BroadcastMessage("OnSetAnchorPoint", parent);
		}
		else
		{
			// Destroy is deferred to the end of the frame. After that, instPrefabUpgradeMenu
			// compares equal to null, so the next left click builds a fresh menu.
			Object.Destroy(ObjectToGameObject(instPrefabUpgradeMenu));
		}
	}
		
	void OnClickedOnRobotProducerRight()
	{
		// The right click only closes the menu; with no menu open it does nothing.
		if(instPrefabUpgradeMenu != null)
		{
			Object.Destroy(ObjectToGameObject(instPrefabUpgradeMenu));
		}
	}

	void LoadUpgradeData()
	{
		// Adds 14 items with upgradeID 0 to 13 in ascending order, so list position equals ID, the
		// same numbering Start uses for the icon paths. Every item starts with bought false.
		UpgradeItem temp = null;

		//Upgrade speed of all robots
		temp = new UpgradeItem();
		temp.strUpgradeName = "UPGRADE_SPEED_NAME";
		temp.strUpgradeDesc = "UPGRADE_SPEED_DESC";
		temp.upgradeID = 0;
		// System.Convert.ToInt32 on an int literal returns it unchanged, so cost here is 150.
		temp.cost = System.Convert.ToInt32(150);
		temp.robotCostRel = 5;
		temp.defaultImpact = 2.0f;
		// In LoadRobotAndUpgrades, every robot except robot 9 takes this item without overriding
		// its impacts; robot 9 sets both values to 2.0.
		temp.upgradeImpact = 1.0f;
		temp.bought = false;
		
		upgrades.Add(temp);
		
		//Upgrade Attack rates of all robots
		temp = new UpgradeItem();
		temp.strUpgradeName = "UPGRADE_ATTACKRATE_NAME";
		temp.strUpgradeDesc = "UPGRADE_ATTACKRATE_DESC";
		temp.upgradeID = 1;
		temp.cost = System.Convert.ToInt32(300);
		temp.robotCostRel = 5;
		temp.defaultImpact = 0.5f;
		temp.upgradeImpact = 0.5f;
		temp.bought = false;
		
		upgrades.Add(temp);
		
		//Upgrade Damage of all robots
		temp = new UpgradeItem();
		temp.strUpgradeName = "UPGRADE_DAMAGE_NAME";
		temp.strUpgradeDesc = "UPGRADE_DAMAGE_DESC";
		temp.upgradeID = 2;
		temp.cost = System.Convert.ToInt32(300);
		temp.robotCostRel = 5;
		temp.defaultImpact = 25.0f;
		temp.upgradeImpact = 10.0f;
		temp.bought = false;
		
		upgrades.Add(temp);
		
		//Upgrade Distance of all robots
		temp = new UpgradeItem();
		temp.strUpgradeName = "UPGRADE_DISTANCE_NAME";
		temp.strUpgradeDesc = "UPGRADE_DISTANCE_DESC";
		temp.upgradeID = 3;
		temp.cost = System.Convert.ToInt32(300);
		temp.robotCostRel = 5;
		temp.defaultImpact = 20.0f;
		temp.upgradeImpact = 5.0f;
		temp.bought = false;
		
		upgrades.Add(temp);
		
		//Upgrade Health of all robots
		temp = new UpgradeItem();
		temp.strUpgradeName = "UPGRADE_HEALTH_NAME";
		temp.strUpgradeDesc = "UPGRADE_HEALTH_DESC";
		temp.upgradeID = 4;
		temp.cost = System.Convert.ToInt32(300);
		temp.robotCostRel = 5;
		temp.defaultImpact = 100.0f;
		temp.upgradeImpact = 20.0f;
		temp.bought = false;
		
		upgrades.Add(temp);
		
		//Time without oil to die
		temp = new UpgradeItem();
		temp.strUpgradeName = "UPGRADE_KOTIME_NAME";
		temp.strUpgradeDesc = "UPGRADE_KOTIME_DESC";
		temp.upgradeID = 5;
		temp.cost = System.Convert.ToInt32(200);
		// robotCostRel is 5 for upgrades 0 to 4 and 2 for upgrades 5 to 13, which are the upgrades
		// attached to a single robot each.
		temp.robotCostRel = 2;
		temp.defaultImpact = 8.0f;
		temp.upgradeImpact = 4.0f;
		temp.bought = false;
		
		upgrades.Add(temp);
		
		//Upgrade Credits produced each second
		temp = new UpgradeItem();
		temp.strUpgradeName = "UPGRADE_CONVERTER_NAME";
		temp.strUpgradeDesc = "UPGRADE_CONVERTER_DESC";
		temp.upgradeID = 6;
		temp.cost = System.Convert.ToInt32(200);
		temp.robotCostRel = 2;
		temp.defaultImpact = 1.5f;
		// This is the only negative upgradeImpact in the catalog. Robot 7 takes upgrade 6 without
		// overriding it.
		temp.upgradeImpact = -0.5f;
		temp.bought = false;
		
		upgrades.Add(temp);
		
		//Upgrade Power of the energy shield
		temp = new UpgradeItem();
		temp.strUpgradeName = "UPGRADE_ENERGYSHIELDPOWER_NAME";
		temp.strUpgradeDesc = "UPGRADE_ENERGYSHIELDPOWER_DESC";
		temp.upgradeID = 7;
		temp.cost = System.Convert.ToInt32(180);
		temp.robotCostRel = 2;
		temp.defaultImpact = 50.0f;
		temp.upgradeImpact = 75.0f;
		temp.bought = false;
		
		upgrades.Add(temp);
		
		//Upgrade Radius of shield
		temp = new UpgradeItem();
		temp.strUpgradeName = "UPGRADE_ENERGYSHIELDRADIUS_NAME";
		temp.strUpgradeDesc = "UPGRADE_ENERGYSHIELDRADIUS_DESC";
		temp.upgradeID = 8;
		temp.cost = System.Convert.ToInt32(150);
		temp.robotCostRel = 2;
		temp.defaultImpact = 18.0f;
		temp.upgradeImpact = 5.0f;
		temp.bought = false;
		
		upgrades.Add(temp);
				
		//Upgrade Amount of robots a flytransporter can transport
		temp = new UpgradeItem();
		temp.strUpgradeName = "UPGRADE_FLYTRANSPORT_NAME";
		temp.strUpgradeDesc = "UPGRADE_FLYTRANSPORT_DESC";
		temp.upgradeID = 9;
		temp.cost = System.Convert.ToInt32(100);
		temp.robotCostRel = 2;
		temp.defaultImpact = 2.0f;
		temp.upgradeImpact = 2.0f;
		temp.bought = false;
		
		upgrades.Add(temp);
		
		//Time the Robot stuck on the ice track
		temp = new UpgradeItem();
		temp.strUpgradeName = "UPGRADE_ICETIME_NAME";
		temp.strUpgradeDesc = "UPGRADE_ICETIME_DESC";
		temp.upgradeID = 10;
		temp.cost = System.Convert.ToInt32(180);
		temp.robotCostRel = 2;
		temp.defaultImpact = 2.0f;
		temp.upgradeImpact = 2.0f;
		temp.bought = false;
		
		upgrades.Add(temp);
		
		//Time the Robot stuck on the oil track
		temp = new UpgradeItem();
		temp.strUpgradeName = "UPGRADE_OILTIME_NAME";
		temp.strUpgradeDesc = "UPGRADE_OILTIME_DESC";
		temp.upgradeID = 11;
		temp.cost = System.Convert.ToInt32(100);
		temp.robotCostRel = 2;
		temp.defaultImpact = 10.0f;
		temp.upgradeImpact = 4.0f;
		temp.bought = false;
		
		upgrades.Add(temp);
		
		//Upgrade Credits gained when a robot gets recycled
		temp = new UpgradeItem();
		temp.strUpgradeName = "UPGRADE_RECYCLERQUALITY_NAME";
		temp.strUpgradeDesc = "UPGRADE_RECYCLERQUALITY_DESC";
		temp.upgradeID = 12;
		temp.cost = System.Convert.ToInt32(150);
		temp.robotCostRel = 2;
		temp.defaultImpact = 20.0f;
		temp.upgradeImpact = 5.0f;
		temp.bought = false;
		
		upgrades.Add(temp);
		
		//Upgrade Credits gained by the spy robot
		temp = new UpgradeItem();
		temp.strUpgradeName = "UPGRADE_SPYMORECREDITS_NAME";
		temp.strUpgradeDesc = "UPGRADE_SPYMORECREDITS_DESC";
		temp.upgradeID = 13;
		temp.cost = System.Convert.ToInt32(150);
		temp.robotCostRel = 2;
		temp.defaultImpact = 100.0f;
		temp.upgradeImpact = 50.0f;
		temp.bought = false;
		
		upgrades.Add(temp);
	}

	void LoadRobotData()
	{
		// Adds 13 types with iRobotID 0 to 12 in ascending order. cost is the only number set, and
		// it is what GetUnitCost returns.
		RobotType temp = null;
		//Gun-Robot
		temp = new RobotType();
		temp.strRobotName = "ROBOTS_PISTOL_NAME";
		temp.strRobotDesc = "ROBOTS_PISTOL_DESC";
		temp.iRobotID = 0;
		temp.cost = System.Convert.ToInt32(20);
		robots.Add(temp);
		
		//Shotgun-Robot
		temp = new RobotType();
		temp.strRobotName = "ROBOTS_SHOTGUN_NAME";
		temp.strRobotDesc = "ROBOTS_SHOTGUN_DESC";
		temp.iRobotID = 1;
		temp.cost = System.Convert.ToInt32(30);
		robots.Add(temp);
		
		//EMP-Robot
		temp = new RobotType();
		temp.strRobotName = "ROBOTS_EMP_NAME";
		temp.strRobotDesc = "ROBOTS_EMP_DESC";
		temp.iRobotID = 2;
		temp.cost = System.Convert.ToInt32(70);
		robots.Add(temp);
		
		//FireBomb-Robot
		temp = new RobotType();
		temp.strRobotName = "ROBOTS_FLAME_NAME";
		temp.strRobotDesc = "ROBOTS_FLAME_DESC";
		temp.iRobotID = 3;
		temp.cost = System.Convert.ToInt32(40);
		robots.Add(temp);
		
		//IceBomb-Robot
		temp = new RobotType();
		temp.strRobotName = "ROBOTS_ICE_NAME";
		temp.strRobotDesc = "ROBOTS_ICE_DESC";
		temp.iRobotID = 4;
		temp.cost = System.Convert.ToInt32(60);
		robots.Add(temp);
		
		//LaserBomb-Robot
		temp = new RobotType();
		temp.strRobotName = "ROBOTS_LASER_NAME";
		temp.strRobotDesc = "ROBOTS_LASER_DESC";
		temp.iRobotID = 5;
		temp.cost = System.Convert.ToInt32(60);
		robots.Add(temp);
		
		//OilBomb-Robot
		temp = new RobotType();
		temp.strRobotName = "ROBOTS_OIL_NAME";
		temp.strRobotDesc = "ROBOTS_OIL_DESC";
		temp.iRobotID = 6;
		temp.cost = System.Convert.ToInt32(30);
		robots.Add(temp);
		
		//Converter-Robot
		temp = new RobotType();
		temp.strRobotName = "ROBOTS_CONVERTER_NAME";
		temp.strRobotDesc = "ROBOTS_CONVERTER_DESC";
		temp.iRobotID = 7;
		temp.cost = System.Convert.ToInt32(100);
		robots.Add(temp);
		
		//Mine-Robot
		temp = new RobotType();
		temp.strRobotName = "ROBOTS_MINE_NAME";
		temp.strRobotDesc = "ROBOTS_MINE_DESC";
		temp.iRobotID = 8;
		temp.cost = System.Convert.ToInt32(90);
		robots.Add(temp);
		
		//Recycler-Robot
		temp = new RobotType();
		temp.strRobotName = "ROBOTS_RECYCLER_NAME";
		temp.strRobotDesc = "ROBOTS_RECYCLER_DESC";
		temp.iRobotID = 9;
		temp.cost = System.Convert.ToInt32(5);
		robots.Add(temp);
		
		//EnergyField-Robot
		temp = new RobotType();
		temp.strRobotName = "ROBOTS_ENERGY_NAME";
		temp.strRobotDesc = "ROBOTS_ENERGY_DESC";
		temp.iRobotID = 10;
		temp.cost = System.Convert.ToInt32(50);
		robots.Add(temp);
		
		//FlyingTransporter-Robot
		temp = new RobotType();
		temp.strRobotName = "ROBOTS_FLY_NAME";
		temp.strRobotDesc = "ROBOTS_FLY_DESC";
		temp.iRobotID = 11;
		temp.cost = System.Convert.ToInt32(180);
		robots.Add(temp);
		
		//SpyRobot-Robot
		temp = new RobotType();
		temp.strRobotName = "ROBOTS_SPY_NAME";
		temp.strRobotDesc = "ROBOTS_SPY_DESC";
		temp.iRobotID = 12;
		temp.cost = System.Convert.ToInt32(110);
		robots.Add(temp);
	}
	
	void LoadRobotAndUpgrades()
	{
		// For each robot in ID order, this takes its catalog RobotType, then clones each shared
		// upgrade the robot can take and optionally overwrites defaultImpact and upgradeImpact.
		// The overrides are written to the object Clone returns, not to the one GetUpgrade
		// returned.
		RobotTypeWithUpgrades temp = null;
		UpgradeItem temp2 = null;

		//Gun-Robot
		temp = new RobotTypeWithUpgrades();
		temp.robot = GetRobotType(0);
		temp.upgrades = new List<UpgradeItem>();

		//Upgrade 0
		temp2 = GetUpgrade(0);
		temp2 = temp2.Clone();
		temp.upgrades.Add(temp2);

		//Upgrade 1
		temp2 = GetUpgrade(1);
		temp2 = temp2.Clone();
		// These are the same numbers LoadUpgradeData set for upgrade 1, assigned explicitly here
		// anyway.
		temp2.defaultImpact = 0.5f;
		temp2.upgradeImpact = 0.5f;
		temp.upgrades.Add(temp2);

		//Upgrade 2
		temp2 = GetUpgrade(2);
		temp2 = temp2.Clone();
		temp2.defaultImpact = 25.0f;
		temp2.upgradeImpact = 10.0f;
		temp.upgrades.Add(temp2);

		//Upgrade 3
		temp2 = GetUpgrade(3);
		temp2 = temp2.Clone();
		temp2.defaultImpact = 20.0f;
		temp2.upgradeImpact = 5.0f;
		temp.upgrades.Add(temp2);

		//Upgrade 4
		temp2 = GetUpgrade(4);
		temp2 = temp2.Clone();
		temp2.defaultImpact = 100.0f;
		temp2.upgradeImpact = 20.0f;
		temp.upgrades.Add(temp2);
		
		robotsWithUpgrades.Add(temp);

		//Shotun-Robot
		temp = new RobotTypeWithUpgrades();
		temp.robot = GetRobotType(1);
		temp.upgrades = new List<UpgradeItem>();
		
		//Upgrade 0
		temp2 = GetUpgrade(0);
		temp2 = temp2.Clone();
		temp.upgrades.Add(temp2);
		
		//Upgrade 1
		temp2 = GetUpgrade(1);
		temp2 = temp2.Clone();
		temp2.defaultImpact = 0.5f;
		// Per-robot override: the shotgun robot's upgrade 1 gets upgradeImpact 0.2 instead of the
		// catalog's 0.5.
		temp2.upgradeImpact = 0.2f;
		temp.upgrades.Add(temp2);
		
		//Upgrade 2
		temp2 = GetUpgrade(2);
		temp2 = temp2.Clone();
		temp2.defaultImpact = 30.0f;
		temp2.upgradeImpact = 10.0f;
		temp.upgrades.Add(temp2);
		
		//Upgrade 3
		temp2 = GetUpgrade(3);
		temp2 = temp2.Clone();
		temp2.defaultImpact = 23.0f;
		temp2.upgradeImpact = 10.0f;
		temp.upgrades.Add(temp2);
		
		//Upgrade 4
		temp2 = GetUpgrade(4);
		temp2 = temp2.Clone();
		temp2.defaultImpact = 100.0f;
		temp2.upgradeImpact = 20.0f;
		temp.upgrades.Add(temp2);
		
		robotsWithUpgrades.Add(temp);

		//EMP-Robot
		temp = new RobotTypeWithUpgrades();
		temp.robot = GetRobotType(2);
		temp.upgrades = new List<UpgradeItem>();
		
		//Upgrade 0
		temp2 = GetUpgrade(0);
		temp2 = temp2.Clone();
		temp.upgrades.Add(temp2);
		
		//Upgrade 1
		temp2 = GetUpgrade(1);
		temp2 = temp2.Clone();
		temp2.defaultImpact = 0.2f;
		temp2.upgradeImpact = 0.05f;
		temp.upgrades.Add(temp2);
		
		//Upgrade 2
		temp2 = GetUpgrade(2);
		temp2 = temp2.Clone();
		temp2.defaultImpact = 5.0f;
		temp2.upgradeImpact = 10.0f;
		temp.upgrades.Add(temp2);
		
		//Upgrade 3
		temp2 = GetUpgrade(3);
		temp2 = temp2.Clone();
		temp2.defaultImpact = 22.0f;
		temp2.upgradeImpact = 7.0f;
		temp.upgrades.Add(temp2);
		
		//Upgrade 4
		temp2 = GetUpgrade(4);
		temp2 = temp2.Clone();
		temp2.defaultImpact = 100.0f;
		temp2.upgradeImpact = 20.0f;
		temp.upgrades.Add(temp2);

		//Upgrade 5
		temp2 = GetUpgrade(5);
		temp2 = temp2.Clone();
		temp.upgrades.Add(temp2);
		
		robotsWithUpgrades.Add(temp);

		//FireBomb-Robot
		temp = new RobotTypeWithUpgrades();
		temp.robot = GetRobotType(3);
		temp.upgrades = new List<UpgradeItem>();
		
		//Upgrade 0
		temp2 = GetUpgrade(0);
		temp2 = temp2.Clone();
		temp.upgrades.Add(temp2);

		//Upgrade 2
		temp2 = GetUpgrade(2);
		// No upgrade 1 is added for robot 3 before this one, so GetUpgrade(3, 1) finds nothing and
		// returns null.
		temp2 = temp2.Clone();
		temp2.defaultImpact = 13.0f;
		temp2.upgradeImpact = 6.0f;
		temp.upgrades.Add(temp2);

		//Upgrade 3
		temp2 = GetUpgrade(3);
		temp2 = temp2.Clone();
		temp2.defaultImpact = 21.0f;
		temp2.upgradeImpact = 4.0f;
		temp.upgrades.Add(temp2);
		
		//Upgrade 4
		temp2 = GetUpgrade(4);
		temp2 = temp2.Clone();
		temp2.defaultImpact = 100.0f;
		temp2.upgradeImpact = 20.0f;
		temp.upgrades.Add(temp2);

		robotsWithUpgrades.Add(temp);

		//Ice-Robot
		temp = new RobotTypeWithUpgrades();
		temp.robot = GetRobotType(4);
		temp.upgrades = new List<UpgradeItem>();
		
		//Upgrade 0
		temp2 = GetUpgrade(0);
		temp2 = temp2.Clone();
		temp.upgrades.Add(temp2);
		
		//Upgrade 1
		temp2 = GetUpgrade(1);
		temp2 = temp2.Clone();
		temp2.defaultImpact = 0.3f;
		temp2.upgradeImpact = 0.3f;
		temp.upgrades.Add(temp2);
		
		//Upgrade 2
		temp2 = GetUpgrade(2);
		temp2 = temp2.Clone();
		temp2.defaultImpact = 12.0f;
		temp2.upgradeImpact = 14.0f;
		temp.upgrades.Add(temp2);
		
		//Upgrade 3
		temp2 = GetUpgrade(3);
		temp2 = temp2.Clone();
		temp2.defaultImpact = 22.0f;
		temp2.upgradeImpact = 5.0f;
		temp.upgrades.Add(temp2);
		
		//Upgrade 4
		temp2 = GetUpgrade(4);
		temp2 = temp2.Clone();
		temp2.defaultImpact = 100.0f;
		temp2.upgradeImpact = 20.0f;
		temp.upgrades.Add(temp2);
		
		//Upgrade 10
		temp2 = GetUpgrade(10);
		temp2 = temp2.Clone();
		temp.upgrades.Add(temp2);
		
		robotsWithUpgrades.Add(temp);
		//LaserBomb-Robot
		temp = new RobotTypeWithUpgrades();
		temp.robot = GetRobotType(5);
		temp.upgrades = new List<UpgradeItem>();
		
		//Upgrade 0
		temp2 = GetUpgrade(0);
		temp2 = temp2.Clone();
		temp.upgrades.Add(temp2);
		
		//Upgrade 1
		temp2 = GetUpgrade(1);
		temp2 = temp2.Clone();
		temp2.defaultImpact = 0.3f;
		temp2.upgradeImpact = 0.1f;
		temp.upgrades.Add(temp2);
		
		//Upgrade 2
		temp2 = GetUpgrade(2);
		temp2 = temp2.Clone();
		temp2.defaultImpact = 45.0f;
		temp2.upgradeImpact = 35.0f;
		temp.upgrades.Add(temp2);
		
		//Upgrade 3
		temp2 = GetUpgrade(3);
		temp2 = temp2.Clone();
		temp2.defaultImpact = 25.0f;
		temp2.upgradeImpact = 5.0f;
		temp.upgrades.Add(temp2);
		
		//Upgrade 4
		temp2 = GetUpgrade(4);
		temp2 = temp2.Clone();
		temp2.defaultImpact = 100.0f;
		temp2.upgradeImpact = 20.0f;
		temp.upgrades.Add(temp2);
		
		robotsWithUpgrades.Add(temp);

		//OilBomb-Robot
		temp = new RobotTypeWithUpgrades();
		temp.robot = GetRobotType(6);
		temp.upgrades = new List<UpgradeItem>();
		
		//Upgrade 0
		temp2 = GetUpgrade(0);
		temp2 = temp2.Clone();
		temp.upgrades.Add(temp2);
		
		//Upgrade 2
		temp2 = GetUpgrade(2);
		temp2 = temp2.Clone();
		temp2.defaultImpact = 3.0f;
		temp2.upgradeImpact = 1.0f;
		temp.upgrades.Add(temp2);
		
		//Upgrade 3
		temp2 = GetUpgrade(3);
		temp2 = temp2.Clone();
		temp2.defaultImpact = 18.0f;
		temp2.upgradeImpact = 5.0f;
		temp.upgrades.Add(temp2);
		
		//Upgrade 4
		temp2 = GetUpgrade(4);
		temp2 = temp2.Clone();
		temp2.defaultImpact = 100.0f;
		temp2.upgradeImpact = 20.0f;
		temp.upgrades.Add(temp2);

		//Upgrade 11
		temp2 = GetUpgrade(11);
		temp2 = temp2.Clone();
		temp.upgrades.Add(temp2);
		
		robotsWithUpgrades.Add(temp);

		//Converter-Robot
		temp = new RobotTypeWithUpgrades();
		temp.robot = GetRobotType(7);
		temp.upgrades = new List<UpgradeItem>();
		
		//Upgrade 0
		temp2 = GetUpgrade(0);
		temp2 = temp2.Clone();
		temp.upgrades.Add(temp2);

		//Upgrade 1
		temp2 = GetUpgrade(1);
		temp2 = temp2.Clone();
		temp2.defaultImpact = 0.15f;
		temp2.upgradeImpact = 0.0f;
		temp.upgrades.Add(temp2);

		//Upgrade 3
		temp2 = GetUpgrade(3);
		temp2 = temp2.Clone();
		temp2.defaultImpact = 22.5f;
		temp2.upgradeImpact = 0.5f;
		temp.upgrades.Add(temp2);
		
		//Upgrade 4
		temp2 = GetUpgrade(4);
		temp2 = temp2.Clone();
		temp2.defaultImpact = 100.0f;
		temp2.upgradeImpact = 20.0f;
		temp.upgrades.Add(temp2);
		
		//Upgrade 6
		temp2 = GetUpgrade(6);
		temp2 = temp2.Clone();
		temp.upgrades.Add(temp2);
		
		robotsWithUpgrades.Add(temp);

		//Mine-Robot
		temp = new RobotTypeWithUpgrades();
		temp.robot = GetRobotType(8);
		temp.upgrades = new List<UpgradeItem>();
		
		//Upgrade 0
		temp2 = GetUpgrade(0);
		temp2 = temp2.Clone();
		temp.upgrades.Add(temp2);
		
		//Upgrade 1
		temp2 = GetUpgrade(1);
		temp2 = temp2.Clone();
		temp2.defaultImpact = 0.15f;
		temp2.upgradeImpact = 0.15f;
		temp.upgrades.Add(temp2);
		
		//Upgrade 2
		temp2 = GetUpgrade(2);
		temp2 = temp2.Clone();
		temp2.defaultImpact = 45.0f;
		temp2.upgradeImpact = 20.0f;
		temp.upgrades.Add(temp2);
		
		//Upgrade 3
		temp2 = GetUpgrade(3);
		temp2 = temp2.Clone();
		// Robot 8's upgrade 3 has no override, unlike every other robot list that contains upgrade
		// 3.
		temp.upgrades.Add(temp2);
		
		//Upgrade 4
		temp2 = GetUpgrade(4);
		temp2 = temp2.Clone();
		temp2.defaultImpact = 100.0f;
		temp2.upgradeImpact = 20.0f;
		temp.upgrades.Add(temp2);
		
		robotsWithUpgrades.Add(temp);

		//Recycler-Robot
		temp = new RobotTypeWithUpgrades();
		temp.robot = GetRobotType(9);
		temp.upgrades = new List<UpgradeItem>();
		
		//Upgrade 0
		temp2 = GetUpgrade(0);
		temp2 = temp2.Clone();
		// Robot 9 is the only robot whose upgrade 0 is overridden, here with 2.0 for both values.
		temp2.defaultImpact = 2.0f;
		temp2.upgradeImpact = 2.0f;
		temp.upgrades.Add(temp2);

		//Upgrade 3
		temp2 = GetUpgrade(3);
		temp2 = temp2.Clone();
		temp2.defaultImpact = 15.0f;
		temp2.upgradeImpact = 7.0f;
		temp.upgrades.Add(temp2);
		
		//Upgrade 4
		temp2 = GetUpgrade(4);
		temp2 = temp2.Clone();
		temp2.defaultImpact = 100.0f;
		temp2.upgradeImpact = 20.0f;
		temp.upgrades.Add(temp2);

		//Upgrade 12
		temp2 = GetUpgrade(12);
		temp2 = temp2.Clone();
		temp.upgrades.Add(temp2);
		
		robotsWithUpgrades.Add(temp);

		//EnergyField-Robot
		temp = new RobotTypeWithUpgrades();
		temp.robot = GetRobotType(10);
		temp.upgrades = new List<UpgradeItem>();
		
		//Upgrade 0
		temp2 = GetUpgrade(0);
		temp2 = temp2.Clone();
		temp.upgrades.Add(temp2);

		//Upgrade 4
		temp2 = GetUpgrade(4);
		temp2 = temp2.Clone();
		temp2.defaultImpact = 100.0f;
		temp2.upgradeImpact = 20.0f;
		temp.upgrades.Add(temp2);

		//Upgrade 7
		temp2 = GetUpgrade(7);
		// Upgrades 7 and 8 are attached only to robot 10, whose list has no upgrade 1, 2 or 3.
		temp2 = temp2.Clone();
		temp.upgrades.Add(temp2);

		//Upgrade 8
		temp2 = GetUpgrade(8);
		temp2 = temp2.Clone();
		temp.upgrades.Add(temp2);

		robotsWithUpgrades.Add(temp);

		//FlyingTransporter-Robot
		temp = new RobotTypeWithUpgrades();
		temp.robot = GetRobotType(11);
		temp.upgrades = new List<UpgradeItem>();
		
		//Upgrade 0
		temp2 = GetUpgrade(0);
		temp2 = temp2.Clone();
		temp.upgrades.Add(temp2);
		
		//Upgrade 1
		temp2 = GetUpgrade(1);
		temp2 = temp2.Clone();
		temp2.defaultImpact = 0.5f;
		temp2.upgradeImpact = 0.2f;
		temp.upgrades.Add(temp2);
		
		//Upgrade 2
		temp2 = GetUpgrade(2);
		temp2 = temp2.Clone();
		temp2.defaultImpact = 30.0f;
		temp2.upgradeImpact = 20.0f;
		temp.upgrades.Add(temp2);
		
		//Upgrade 3
		temp2 = GetUpgrade(3);
		temp2 = temp2.Clone();
		temp2.defaultImpact = 20.0f;
		temp2.upgradeImpact = 10.0f;
		temp.upgrades.Add(temp2);
		
		//Upgrade 4
		temp2 = GetUpgrade(4);
		temp2 = temp2.Clone();
		temp2.defaultImpact = 100.0f;
		temp2.upgradeImpact = 20.0f;
		temp.upgrades.Add(temp2);
		
		//Upgrade 9
		temp2 = GetUpgrade(9);
		// Upgrade 9 appears only in robot 11's list, matching case 9 in GetInvolvedRobots.
		temp2 = temp2.Clone();
		temp.upgrades.Add(temp2);
		
		robotsWithUpgrades.Add(temp);

		//SpyRobot-Robot
		temp = new RobotTypeWithUpgrades();
		temp.robot = GetRobotType(12);
		temp.upgrades = new List<UpgradeItem>();
		
		//Upgrade 0
		temp2 = GetUpgrade(0);
		temp2 = temp2.Clone();
		temp.upgrades.Add(temp2);
		
		//Upgrade 1
		temp2 = GetUpgrade(1);
		temp2 = temp2.Clone();
		temp2.defaultImpact = 1.1f;
		temp2.upgradeImpact = 0.6f;
		temp.upgrades.Add(temp2);
		
		//Upgrade 2
		temp2 = GetUpgrade(2);
		temp2 = temp2.Clone();
		temp2.defaultImpact = 34.0f;
		temp2.upgradeImpact = 12.0f;
		temp.upgrades.Add(temp2);
		
		//Upgrade 3
		temp2 = GetUpgrade(3);
		temp2 = temp2.Clone();
		temp2.defaultImpact = 16.0f;
		temp2.upgradeImpact = 4.0f;
		temp.upgrades.Add(temp2);
		
		//Upgrade 4
		temp2 = GetUpgrade(4);
		temp2 = temp2.Clone();
		temp2.defaultImpact = 100.0f;
		temp2.upgradeImpact = 20.0f;
		temp.upgrades.Add(temp2);
		
		//Upgrade 13
		temp2 = GetUpgrade(13);
		// Upgrade 13 belongs to robot 12 alone, matching case 13 in GetInvolvedRobots and case 12
		// in GetInvolvedUpgrades.
		temp2 = temp2.Clone();
		temp.upgrades.Add(temp2);
		
		robotsWithUpgrades.Add(temp);
	}
	
	public GameObject ObjectToGameObject( Object obj )
	{
		// Finds the GameObject behind obj by a temporary rename. The current name is saved, the
		// name is set to this component's instance ID, GameObject.Find looks that name up, and the
		// saved name is put back on the result.
		string temp = obj.name;
		
		// On a Component such as the Transform passed by the click handlers, name is its
		// GameObject's name, so this renames the GameObject itself. The ID used is this
		// UpgradeLogic's, not obj's.
		obj.name = GetInstanceID().ToString();
		// GameObject.Find sees only active GameObjects. If none has this name it returns null, and
		// the next line throws NullReferenceException before the name is restored.
		GameObject go = GameObject.Find(obj.name);
		// Restores the saved name on the found GameObject, which is obj's GameObject when obj is
		// that GameObject or one of its components.
		go.name = temp;
		return go;
	}
}

/*
 * Runs a computer opponent for team 2 from text commands. ParseCommand turns each
 * "time:probability:event:index" string into a timed entry in one of four queues. Update runs the
 * head of each queue once its time has come. A command leaves its queue only when its action
 * reports success, so an equip or release that finds no suitable robot is retried every frame.
 * OnNetworkLoadedLevel must run before OnGameInited, which spawns the assembly-line containers by
 * RPC, registers the AI player and collects its equipable robots.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// A queued produce request; time is an absolute game time that is compared with Time.time.
/// </summary>
public struct SerialProduceWarrior
{
	public float time;
	public SerialProduceWarrior(float time) { this.time = time;}
}

/// <summary>
/// A queued equip request; index is sent to the chosen robot as its menu state.
/// </summary>
public struct SerialEquipWarrior
{
	public float time;
	public int index;
	public SerialEquipWarrior(float time, int index) { this.time = time; this.index = index; }
}

public struct SerialLetOutWarrior
{
	public float time;
	public SerialLetOutWarrior(float time) { this.time = time; }
}

public struct SerialUpgrade
{
	public float time;
	public int ugradeID;
	public SerialUpgrade(float time, int ugradeID) { this.time = time; this.ugradeID = ugradeID; }
}

public class SerialAIBehaviour
{
	public List<string> events = new List<string>();
}

public class PlayerOpponentAI : MonoBehaviour
{

	private bool stopped = false;
	
	//----------- E N E M Y    P L A Y E R    G E N E R A L    I N F O -----------------

    public Transform containerPrefab;
	/// <summary>
	/// Used to build scene paths such as "/Base_2" and "SpawnPlayer2", and sent to spawned objects
	/// as their team.
	/// </summary>
	private int teamNumber = 2; //This OpponentAI's team
	
	private bool gameStarted = false;
	/// <summary>
	/// The number of containers that SpawnAIObjects creates by RPC.
	/// </summary>
	private int numberContainer = 12;
	
	private GameObject playerBasis; //Base 2 for this team
	private Transform playerSpawnNode; //The node where Opponent spawns

	private Transform containerSpawnNode; //The node robots spawn on the assembly line
	private Transform assemblyLine; //Base 2 assembly line logic
	
	/// <summary>
	/// Holds Equipable objects under the same root as this team's base; filled in SpawnAIObjects,
	/// and LetNextRobotOut drops null entries from it.
	/// </summary>
	public List<GameObject> equipRobots = new List<GameObject>();

	
	
	//----------- G L O B A L S -----------------
	private float globalEventsTime = 0;
	private UpgradeLogic upgradeLogic;
	public AssemblyLineLogic assemblyLineLogic;
	/// <summary>
	/// These mirror the queue lengths and are refreshed at the end of each active Update.
	/// </summary>
	public int cProduceWarriorsQueue = 0;
	public int cEquipWarriorsQueue = 0;
	public int cLetOutWarriorsQueue = 0;
	public int cUpgradeQueue = 0;
	
	//------------ Q U E U E S ---------------
	private Queue<SerialProduceWarrior> produceWarriorsQueue= new Queue<SerialProduceWarrior>();
	private Queue<SerialEquipWarrior> equipWarriorsQueue= new Queue<SerialEquipWarrior>();
	private Queue<SerialLetOutWarrior> letOutWarriorsQueue= new Queue<SerialLetOutWarrior>();
	private Queue<SerialUpgrade> upgradeQueue= new Queue<SerialUpgrade>();
	
	//------------ P A R S E ------------
	private float time = 0;
	/// <summary>
	/// These parse fields keep their last values between ParseCommand calls, so a shorter command
	/// such as "1:1:P" reuses the previous index.
	/// </summary>
	private float probability = 1;
		
	private string strEvent = "";
	
	private int index = -1;
	private int subIndex = -1;	

	//------ D E B U G ------
	public bool debugMode;	
	
	//----------- near robot logic
	private Transform releaseConditionT;
	private Transform toReleaseRobotT;

	/// <summary>
	/// Looks up the base, assembly line, container spawn node, AI spawn point and release marker by
	/// scene path; OnGameInited and the commands rely on these.
	/// </summary>
	void OnNetworkLoadedLevel()
	{
		playerBasis = GameObject.Find("/Base_"+teamNumber);		
		assemblyLine = playerBasis.transform.Find("AssemblyLine");
		containerSpawnNode = assemblyLine.Find("RobotSpawnNode");
		playerSpawnNode = transform.Find("/PlayerSpawnPoints/SpawnPlayer"+teamNumber);
		releaseConditionT = assemblyLine.Find("CurveMarker/WP");
	}
	
	/// <summary>
	/// Sets the event clock to now at the end, so that the first queued offsets count from game
	/// start.
	/// </summary>
	void OnGameInited()
	{
		gameStarted = true;
		
        SpawnAIObjects();
		
		assemblyLineLogic = (AssemblyLineLogic)assemblyLine.gameObject.GetComponent(typeof(AssemblyLineLogic));	
		
		if(upgradeLogic == null)
			upgradeLogic = (UpgradeLogic)playerBasis.gameObject.GetComponent(typeof(UpgradeLogic));
		
		SetGlobalTimer(Time.time);
	}
	
	void Awake()
	{         
		networkView.group = 31;

		// Parents this object under the team 2 base if that base already exists in the scene.
		GameObject gObj = GameObject.Find ("/Base_2");
		if(gObj != null)
			transform.parent = gObj.transform;
	}
	
	/// <summary>
	/// Called with RPCMode.All, so each peer builds the same container with the shared view ID,
	/// marks it as team 2 and AI-driven, and hands it to the assembly line.
	/// </summary>
	[RPC]
	void SpawnEquipRobot(NetworkPlayer player, NetworkViewID viewID, Vector3 position, Quaternion rotation)
	{
        Transform newRobot = (Transform) Instantiate(containerPrefab, position, rotation);
        newRobot.networkView.viewID = viewID;
        newRobot.gameObject.SendMessage("OnSetTeam", teamNumber);
        newRobot.gameObject.SendMessage("OnSetLocalAI");
        newRobot.gameObject.transform.parent = assemblyLine;
		assemblyLine.gameObject.SendMessage("OnAddToList", newRobot.gameObject);
	}
	
	void SpawnAIObjects()
	{
		int i = 0;
		NetworkViewID viewID;
        for (i = 0; i < numberContainer; i++)
        { 
			// Each container gets a fresh view ID that is allocated here and sent, so that all
			// peers agree on it.
			viewID = GameLogic.GetInstance().GetNextNetworkViewID();
			networkView.RPC("SpawnEquipRobot", RPCMode.All, 
                                    Network.player,
                                    viewID,
                                    containerSpawnNode.position,
                                    containerSpawnNode.rotation
                    );   	        	
        }
		
		//-- Spawn player (AI)       
        transform.position = playerSpawnNode.position;
        // Puts the AI at its spawn point and under its base.
        transform.rotation = playerSpawnNode.rotation;
		transform.parent = playerBasis.transform;
		
		
		//-- Set player AI info
		PlayerInfo pInfo = new PlayerInfo();
		// Registers the AI as the player "Opponent" in the game's player list.
		pInfo.nickName = "Opponent";
		pInfo.teamNumber = teamNumber;
		pInfo.gameObj = gameObject;
		GameLogic.GetInstance().playerInfo.Add(pInfo);		
		
		//-- Set basis AI
		playerBasis.BroadcastMessage("OnSetTeam", teamNumber);
		playerBasis.BroadcastMessage("OnSetLocalAI");
		
		//-- Get ing-res/equipable objs
		GameObject[] robots = GameObject.FindGameObjectsWithTag("Equipable");
		// Keeps only Equipable objects whose hierarchy root matches the base's root.
		for(int i2 = 0; i2 < robots.Length; i2++)
		{
			if(playerBasis.transform.root == robots[i2].transform.root)
			{
				equipRobots.Add(robots[i2]);
			}
		}
	}
	
	/// <summary>
	/// Finds the robot nearest the AI within 100 units. maxDist shrinks with every closer robot,
	/// but retT changes only when that robot is unequipped (iRobotID -1) and at rest (targetPos
	/// equals position). A closer busy robot therefore raises the bar for later ones without being
	/// chosen. The result is returned only if it lies within 2.5 units of the release marker.
	/// </summary>
	Transform GetNearestWarrior()
	{
		Transform retT = null;
		float maxDist = 100;
		for(int i = 0; i < equipRobots.Count; i++)
		{
			if(equipRobots[i] != null && Vector3.Distance(transform.position, equipRobots[i].transform.position) < maxDist)
			{
				maxDist = Vector3.Distance(transform.position, equipRobots[i].transform.position);
				EquippedByPlayer scriptEquipByPlayer = (EquippedByPlayer)equipRobots[i].GetComponent(typeof(EquippedByPlayer));
				AssemblyLineSegmentContainerLogic sScriptContainerLogic = (AssemblyLineSegmentContainerLogic)equipRobots[i].GetComponent(typeof(AssemblyLineSegmentContainerLogic));	
				if(scriptEquipByPlayer.iRobotID == -1 && 
				  sScriptContainerLogic.targetPos == sScriptContainerLogic.transform.position)
				{	
					retT = equipRobots[i].transform;
				}
			}
		}

		if(retT != null && Vector3.Distance(retT.position, releaseConditionT.position) < 2.5f)
			return retT;
		else
			return null;
	}
	
    #region Commands
	
	/// <summary>
	/// Always reports success, so a produce command is dequeued as soon as it is due.
	/// </summary>
	bool ProduceWarrior()
	{
		playerBasis.BroadcastMessage("OnProduceWarrior");
		
		return true;
	}
	
	/// <summary>
	/// Returns false when no free robot waits at the release point, which leaves the equip command
	/// at the head of its queue.
	/// </summary>
	bool EquipWarrior(int index)
	{
		Transform tt = GetNearestWarrior();
		if(tt != null)
		{
			tt.gameObject.SendMessage("OnSetMenuState", index);
			return true;
		}
		return false;
	}
	
	bool UpgradeRobot(int upgradeID)
	{
		// Returns true, so an upgrade command dequeues once it is due.
		UpgradeItem upItem = upgradeLogic.GetUpgrade(upgradeID);
		upItem.bought = true;
		return true;
	}
	
	/// <summary>
	/// Picks the robot nearest the AI within 100 units and prunes null entries along the way. It
	/// fails if that robot is more than 2.5 units from the release marker. Otherwise it sends
	/// RPCMoveToBase to all peers, but only when the robot is at rest and already equipped
	/// (iRobotID not -1).
	/// </summary>
	bool LetNextRobotOut()
	{
		Transform retT = null;
		float maxDist = 100;
		for(int i = 0; i < equipRobots.Count; i++)
		{
			if(equipRobots[i] == null)
				equipRobots.Remove(equipRobots[i]);
			else if(Vector3.Distance(transform.position, equipRobots[i].transform.position) < maxDist)
			{
				maxDist = Vector3.Distance(transform.position, equipRobots[i].transform.position);
				retT = equipRobots[i].transform;
			}
		}
		if(retT != null && Vector3.Distance(retT.position, releaseConditionT.position) > 2.5f)
			return false;
		if(retT != null)
		{
			AssemblyLineSegmentContainerLogic asSegCont = (AssemblyLineSegmentContainerLogic)retT.gameObject.GetComponent(typeof(AssemblyLineSegmentContainerLogic));
			if(asSegCont.targetPos == asSegCont.transform.position)
			{
				EquippedByPlayer equip1 = (EquippedByPlayer)retT.gameObject.GetComponent(typeof(EquippedByPlayer));
				if(equip1.iRobotID != -1)
				{
					retT.networkView.RPC("RPCMoveToBase", RPCMode.All);
					return true;
				}
			}
		}	
		return false;
	}
	
    #endregion
	
	/// <summary>
	/// Checks the queue heads in the order upgrade, produce, equip, let-out. At most one command
	/// per queue runs in a frame, and a head that is not yet due, or that fails, blocks everything
	/// behind it.
	/// </summary>
	void Update()
	{		
		if(!gameStarted)
			return;
	
		if(stopped)
			return;		
				
		if(upgradeQueue.Count > 0)
		{
			SerialUpgrade ipgr = upgradeQueue.Peek();
			if(Time.time >= ipgr.time && UpgradeRobot(ipgr.ugradeID))
				upgradeQueue.Dequeue();
		}
						
		if(produceWarriorsQueue.Count > 0)
		{
			SerialProduceWarrior pwarr = produceWarriorsQueue.Peek();
			if(Time.time >= pwarr.time && ProduceWarrior())
				produceWarriorsQueue.Dequeue();
		}
		//-----------------------------------------------	
		//Then equip robot
		if(equipWarriorsQueue.Count > 0)
		{
			SerialEquipWarrior ewarr = equipWarriorsQueue.Peek();
			if(Time.time >= ewarr.time && EquipWarrior(ewarr.index))
				equipWarriorsQueue.Dequeue();
		}	
		//-----------------------------------------------	
		//Then let robot out queue
		if(letOutWarriorsQueue.Count > 0)
		{
			SerialLetOutWarrior lwarr = letOutWarriorsQueue.Peek();
			if(Time.time >= lwarr.time && LetNextRobotOut())
				letOutWarriorsQueue.Dequeue();	
		}	
		
		cProduceWarriorsQueue = produceWarriorsQueue.Count;
		cEquipWarriorsQueue = equipWarriorsQueue.Count;
		cLetOutWarriorsQueue = letOutWarriorsQueue.Count;
		cUpgradeQueue = upgradeQueue.Count;
	}
	
	/// <summary>
	/// Sets the base time to which ParseCommand adds its offsets.
	/// </summary>
	public void SetGlobalTimer(float time)
	{
		globalEventsTime = time;
	}
	
	//format: " time : propabilyty : strEvent : Aindex : Bindex " an example "1:.8:P:0:0"
	public void ParseCommand(string s)
	{
        // Tabs and newlines are stripped so that padded commands parse, and floats are read with
        // the invariant culture.
        string s2 = s;
        s2 = s2.Replace("\t", "");
        s2 = s2.Replace("\n", "");
		
		string[] parsedStr = s2.Split(':');
		
		if(parsedStr.Length > 0)
			time = float.Parse(parsedStr[0], CultureInfo.InvariantCulture);
		if(parsedStr.Length > 1)
			probability = float.Parse(parsedStr[1], CultureInfo.InvariantCulture);
		if(parsedStr.Length > 2)
			strEvent = parsedStr[2];
		if(parsedStr.Length > 3)
			index = int.Parse(parsedStr[3]);
		if(parsedStr.Length > 4)
			subIndex = int.Parse(parsedStr[4]);	

		// The offset accumulates even when the probability roll fails. For example, with the timer
		// set to 100, three "1:1:P" commands schedule at 101, 102 and 103.
		globalEventsTime += time;
		// A probability of 0.8 enqueues about four times in five; unknown event letters are
		// ignored.
		if(Random.Range(0.0f, 1.0f) < probability)
		{
			switch (strEvent) 
			{
			case "P":  produceWarriorsQueue.Enqueue(new SerialProduceWarrior(globalEventsTime));					
				break;
			
			case "E":  equipWarriorsQueue.Enqueue(new SerialEquipWarrior(globalEventsTime, index));
				break;
			
			case "L": letOutWarriorsQueue.Enqueue(new SerialLetOutWarrior(globalEventsTime));
				break;

			case "U": upgradeQueue.Enqueue(new SerialUpgrade(globalEventsTime, index));
				break;
			}//strEvent		
		}
	}
	
	void OnEndThisLevel()
	{
		stopped = true;
	}	
	
	/// <summary>
	/// Renames obj to this component's instance ID, finds it with GameObject.Find and restores the
	/// name. If no active object has that name, tempObj is null and the rename throws.
	/// </summary>
	public GameObject ObjectToGameObject(Object obj)
	{		
		string str = obj.name.ToString();
		string str2 = GetInstanceID().ToString();
		obj.name = str2;
		GameObject tempObj = GameObject.Find(obj.name);
		tempObj.name = str;
		return tempObj;		
	}
	
	/// <summary>
	/// In debug mode, releasing F1–F12 or Insert picks equip index 0–12 (the last key checked
	/// wins), then queues a produce, an equip and a let-out, each one second after the previous
	/// event.
	/// </summary>
	void LateUpdate()
	{
		if(debugMode == true)
		{
			string strKey = "";
			if(Input.GetKeyUp(KeyCode.F1)) strKey = "0";
			if(Input.GetKeyUp(KeyCode.F2)) strKey = "1";
			if(Input.GetKeyUp(KeyCode.F3)) strKey = "2";
			if(Input.GetKeyUp(KeyCode.F4)) strKey = "3";
			if(Input.GetKeyUp(KeyCode.F5)) strKey = "4";
			if(Input.GetKeyUp(KeyCode.F6)) strKey = "5";
			if(Input.GetKeyUp(KeyCode.F7)) strKey = "6";
			if(Input.GetKeyUp(KeyCode.F8)) strKey = "7";
			if(Input.GetKeyUp(KeyCode.F9)) strKey = "8";
			if(Input.GetKeyUp(KeyCode.F10)) strKey = "9";
			if(Input.GetKeyUp(KeyCode.F11)) strKey = "10";
			if(Input.GetKeyUp(KeyCode.F12)) strKey = "11";
			if(Input.GetKeyUp(KeyCode.Insert)) strKey = "12";
			if(strKey != "")
			{
				//generate random and list warrior
				ParseCommand("1" + "\t:\t" + "1" + "\t:\t" + "P");
				ParseCommand("1" + "\t:\t" + "1" + "\t:\t" + "E" + "\t:\t" + strKey);
				ParseCommand("1" + "\t:\t" + "1" + "\t:\t" + "L");		
				strKey = "";	
			}		
		}
	}
}

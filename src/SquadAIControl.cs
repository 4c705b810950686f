/*
 * Builds opponent waves by feeding command strings into the PlayerOpponentAI on the same object.
 * While activated, Update advances level time, derives a difficulty, limits which robots entries
 * may be picked, and chooses a group size. When the pause since the last wave is over, it resets
 * the AI clock and queues a light or heavy group. Each group method zeroes the pause timer, sets a
 * new pauseTime and clears isOut.
 */
using UnityEngine;

public class SquadAIControl : MonoBehaviour
{
	public int maxGroups = 6;
	public float maxDifficulty = 1.0f;
	public float maxLevelTime = 900.0f;  // 15 minutes
	
	public float switchTime = 60.0f;
	public float goEasyWithPlayerForSec = 10f;

	public bool debugMode;
	private bool stopped = false;
	
	private bool produceEnemiesAutonomic = false;	
	
	private PlayerOpponentAI playerAI;  
	private PlayerInfo playerInfo;
	private BaseLogic plCont;  //player base hp

	private int currentGroup;
	private float money;

	public int[] robots;

	public Transform Switcher;
	private float currentTime;
	private bool isOut = true;

	private float curDifficultyLevel;
	private float curLevelTime;
	private float levelStartTime;
	private float robotTypeTolerance;	
	private float pauseFactor;
	private float pauseTime;
	private float currentPauseTime;
	private int maxRobotIndex;	
	private Rect temp;

	void Start ()
	{
		playerAI = (PlayerOpponentAI) gameObject.GetComponent(typeof(PlayerOpponentAI));

		robotTypeTolerance = 3.0f;
		
		pauseFactor = 0.0f;
		
		if (Switcher)
			Switcher.Find("SwitcherButton").gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Level time counts from here; without this message levelStartTime stays 0.
	/// </summary>
	void OnGameStarted()
	{
		levelStartTime = Time.time;		
	}

	/// <summary>
	/// Replaces the array that the group methods index into.
	/// </summary>
	void OnSetRobots(int[] freeRobots)
	{
		robots = freeRobots;
	}
	
	/// <summary>
	/// Queues the largest heavy group at once, whatever isOut says. It does not reset the AI clock,
	/// so its offsets add onto events already scheduled.
	/// </summary>
	void OnCounterAttack()
	{
		Set5HeavyGroup();
	}
	
	/// <summary>
	/// With pauseFactor left at 0 from Start, the next wave is due once currentPauseTime exceeds
	/// pauseTime.
	/// </summary>
	void canOut()
	{
        currentPauseTime += Time.deltaTime;
		if (currentPauseTime > (pauseTime - (pauseFactor * curDifficultyLevel)))
			isOut = true;
	}
	
	void DifficultyLogic() {
		// With the defaults, 450 s into a 900 s level gives 0.5; from 900 s on, the value stays at
		// maxDifficulty.
		if ((curLevelTime < maxLevelTime) && curDifficultyLevel <= maxDifficulty)
			curDifficultyLevel = curLevelTime/maxLevelTime;
		else
			curDifficultyLevel = maxDifficulty;
		
		curDifficultyLevel *= maxDifficulty;
	}

	void RobotTypeLogic() {
		// With 10 robots, difficulty 0.1 and tolerance 3, RoundToInt(3.0) gives 3, so only the
		// first three entries are eligible; from difficulty 1/3 on, all entries are.
		maxRobotIndex = Mathf.RoundToInt(robots.Length * curDifficultyLevel * robotTypeTolerance);
		if (maxRobotIndex > robots.Length)
			maxRobotIndex = robots.Length;		
	}
	
	void GroupLogic() {
		// With maxGroups 6, Random.Range(4, 7) yields heavy groups 4–6 above half difficulty;
		// otherwise Random.Range(1, 4) yields light groups 1–3.
		if (curDifficultyLevel > maxDifficulty*0.5f)
			currentGroup = Random.Range(maxGroups / 2 + 1, maxGroups + 1);
		else
			currentGroup = Random.Range(1, maxGroups / 2 + 1);
		if (currentGroup < 1)
			currentGroup = 1;
		if (currentGroup > maxGroups)
			currentGroup = maxGroups;
	}

	void OnActivateAI()
	{
		produceEnemiesAutonomic = true;
	}
	
	void OnDeactivateAI()
	{
		produceEnemiesAutonomic = false;
	}
	
	public void Update()
	{		
		if(!produceEnemiesAutonomic)
			return;
		if(stopped)
			return;	
		
		if (debugMode)
			return;
		
		curLevelTime = Time.time - levelStartTime;
			
		canOut();
		
		DifficultyLogic();
		RobotTypeLogic();
		GroupLogic();	
		
	if (isOut) {
		// Restarts the AI clock so the new wave's offsets count from now.
		playerAI.SetGlobalTimer(Time.time);
		switch (currentGroup)
		{
			case 1: Set3LightGroup(); break;
			case 2: Set4LightGroup();	break;	
			case 3: Set5LightGroup(); break;						
			case 4: Set3HeavyGroup(); break;
			case 5: Set4HeavyGroup(); break;
			case 6: Set5HeavyGroup(); break;
		}

	}
		
		if (Switcher)
		{
			currentTime += Time.deltaTime;
			// Every switchTime seconds the Switcher gets a simulated click.
			if (currentTime > switchTime)
			{
				currentTime = 0;
				Switcher.SendMessage("OnMouseClickSwitcher");
			}
		}
	}

	/// <summary>
	/// Queues three productions one second apart, then for each robot an equip 5 s later and a
	/// release 1 s after that. From time T this gives produces at T+1 to T+3, an equip at T+8 and a
	/// release at T+9, and so on.
	/// </summary>
	void Set3LightGroup() {		
		currentPauseTime = 0;

		playerAI.ParseCommand("1" + "\t:\t" + "1" + "\t:\t" + "P");
		playerAI.ParseCommand("1" + "\t:\t" + "1" + "\t:\t" + "P");
		playerAI.ParseCommand("1" + "\t:\t" + "1" + "\t:\t" + "P");

		for(int i=0;i<3;i++)
		{
			// Picks among the first maxRobotIndex entries of robots.
			int index = Random.Range(0, maxRobotIndex);
			int checkedIndex = GoEasyWithPlayer(robots[index]);
			playerAI.ParseCommand("5" + "\t" + ":" + "\t" + "1" + "\t" + ":" + "\t" +  "E" + "\t" +  ":" + "\t" + checkedIndex);
			playerAI.ParseCommand("1" + "\t" + ":" + "\t" + "1" + "\t" + ":" + "\t" +  "L");
		}
		pauseTime = 25.0f;
		isOut = false;
	}

	void Set4LightGroup() {
		currentPauseTime = 0;

		playerAI.ParseCommand("1" + "\t:\t" + "1" + "\t:\t" + "P");
		playerAI.ParseCommand("1" + "\t:\t" + "1" + "\t:\t" + "P");
		playerAI.ParseCommand("1" + "\t:\t" + "1" + "\t:\t" + "P");
		playerAI.ParseCommand("1" + "\t:\t" + "1" + "\t:\t" + "P");
		for(int i=0;i<4;i++)
		{
			int index = Random.Range(0, maxRobotIndex);
			int checkedIndex = GoEasyWithPlayer(robots[index]);			
			playerAI.ParseCommand("5" + "\t" + ":" + "\t" + "1" + "\t" + ":" + "\t" +  "E" + "\t" +  ":" + "\t" + checkedIndex);
			playerAI.ParseCommand("1" + "\t" + ":" + "\t" + "1" + "\t" + ":" + "\t" +  "L");
		}
		pauseTime = 35.0f;
		isOut = false;
	}

	void Set5LightGroup() {
		currentPauseTime = 0;

		playerAI.ParseCommand("1" + "\t:\t" + "1" + "\t:\t" + "P");
		playerAI.ParseCommand("1" + "\t:\t" + "1" + "\t:\t" + "P");
		playerAI.ParseCommand("1" + "\t:\t" + "1" + "\t:\t" + "P");		
		playerAI.ParseCommand("1" + "\t:\t" + "1" + "\t:\t" + "P");
		playerAI.ParseCommand("1" + "\t:\t" + "1" + "\t:\t" + "P");		
		for(int i=0;i<5;i++)
		{
			int index = Random.Range(0, maxRobotIndex);
			int checkedIndex = GoEasyWithPlayer(robots[index]);			
			playerAI.ParseCommand("5" + "\t" + ":" + "\t" + "1" + "\t" + ":" + "\t" +  "E" + "\t" +  ":" + "\t" + checkedIndex);
			playerAI.ParseCommand("1" + "\t" + ":" + "\t" + "1" + "\t" + ":" + "\t" +  "L");
		}
		pauseTime = 40.0f;
		isOut = false;
	}

	/// <summary>
	/// Follows the same pattern as the light groups, but with equips 1 s apart: from T this gives
	/// releases at T+5, T+7 and T+9.
	/// </summary>
	void Set3HeavyGroup() {
		currentPauseTime = 0;

		playerAI.ParseCommand("1" + "\t:\t" + "1" + "\t:\t" + "P");
		playerAI.ParseCommand("1" + "\t:\t" + "1" + "\t:\t" + "P");
		playerAI.ParseCommand("1" + "\t:\t" + "1" + "\t:\t" + "P");

		for(int i=0;i<3;i++)
		{
			int index = Random.Range(0, maxRobotIndex);
			int checkedIndex = GoEasyWithPlayer(robots[index]);			
			playerAI.ParseCommand("1" + "\t" + ":" + "\t" + "1" + "\t" + ":" + "\t" +  "E" + "\t" +  ":" + "\t" + checkedIndex);
			playerAI.ParseCommand("1" + "\t" + ":" + "\t" + "1" + "\t" + ":" + "\t" +  "L");
		}
			
		pauseTime = 20.0f;
		isOut = false;
	}
	
	void Set4HeavyGroup() {
		currentPauseTime = 0;

		playerAI.ParseCommand("1" + "\t:\t" + "1" + "\t:\t" + "P");
		playerAI.ParseCommand("1" + "\t:\t" + "1" + "\t:\t" + "P");
		playerAI.ParseCommand("1" + "\t:\t" + "1" + "\t:\t" + "P");
		playerAI.ParseCommand("1" + "\t:\t" + "1" + "\t:\t" + "P");
		for(int i=0;i<4;i++)
		{
			int index = Random.Range(0, maxRobotIndex);
			int checkedIndex = GoEasyWithPlayer(robots[index]);			
			playerAI.ParseCommand("1" + "\t" + ":" + "\t" + "1" + "\t" + ":" + "\t" +  "E" + "\t" +  ":" + "\t" + checkedIndex);
			playerAI.ParseCommand("1" + "\t" + ":" + "\t" + "1" + "\t" + ":" + "\t" +  "L");
		}
		pauseTime = 25.0f;
		isOut = false;

	}
	
	void Set5HeavyGroup() {
		currentPauseTime = 0;

		//generate new ai state;		
		playerAI.ParseCommand("1" + "\t:\t" + "1" + "\t:\t" + "P");
		playerAI.ParseCommand("1" + "\t:\t" + "1" + "\t:\t" + "P");
		playerAI.ParseCommand("1" + "\t:\t" + "1" + "\t:\t" + "P");		
		playerAI.ParseCommand("1" + "\t:\t" + "1" + "\t:\t" + "P");
		playerAI.ParseCommand("1" + "\t:\t" + "1" + "\t:\t" + "P");
		for(int i = 0; i < 5; i++)
		{
			int index = Random.Range(0, maxRobotIndex);
			int checkedIndex = GoEasyWithPlayer(robots[index]);			
			playerAI.ParseCommand("1" + "\t" + ":" + "\t" + "1" + "\t" + ":" + "\t" +  "E" + "\t" +  ":" + "\t" + checkedIndex);
			playerAI.ParseCommand("1" + "\t" + ":" + "\t" + "1" + "\t" + ":" + "\t" +  "L");
		}
		pauseTime = 30.0f;
		isOut = false;
	}

	/// <summary>
	/// During the first goEasyWithPlayerForSec seconds, robot IDs 2, 11 and 12 are replaced by 0;
	/// other IDs pass through unchanged.
	/// </summary>
	private int GoEasyWithPlayer(int index)
	{
		if (curLevelTime < goEasyWithPlayerForSec)
		{
			switch (index)
			{	
				case 2:	break;
				case 11: break;
				case 12: break;
				default: return index;
			}
			return 0;
		}
		return index;
	}
	
	/// <summary>
	/// Makes the next commands count from now and restarts the pause wait.
	/// </summary>
	void OnResetTime()
	{
		playerAI.SetGlobalTimer(Time.time);
        currentPauseTime = 0;		
	}
	
	void OnProduceBlankRobot()
	{
		playerAI.ParseCommand("1" + "\t:\t" + "1" + "\t:\t" + "P"); //produce robot	
	}
	
	void OnLetRobotOut(int iRobotID)
	{
		// The equip and the release follow the existing AI clock one second apart.
		playerAI.ParseCommand("1" + "\t:\t" + "1" + "\t:\t" + "E" + "\t" +  ":" + "\t" + iRobotID);
		playerAI.ParseCommand("1" + "\t" + ":" + "\t" + "1" + "\t" + ":" + "\t" +  "L");
	}
	
	/// <summary>
	/// Holds back the next wave until the accumulated pause exceeds the new value; currentPauseTime
	/// itself is left as it is.
	/// </summary>
	void OnPauseTime(float time)
	{
		pauseTime = time;
		isOut = false;
	}
	
	/// <summary>
	/// Stops all further Update work for this level.
	/// </summary>
	void OnEndThisLevel()
	{
		stopped = true;
	}
}

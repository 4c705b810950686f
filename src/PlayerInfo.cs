/*
 * Holds one networked player's identity, team, match statistics, chat history and readiness flags.
 * Reset clears the per-match state, and ToString writes most fields as labelled lines.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerInfo
{
	public bool isPlayerSide = false;		// tells me from which side I am playing from
	public NetworkPlayer player = new NetworkPlayer();
	/// <summary>
	/// Starts at -1, and CameraLogic builds a camera name from it, so an unassigned player looks
	/// for a camera named Camera-1.
	/// </summary>
	public int teamNumber = -1;
	public string nickName = "nickname";
	public bool matchFinished = false;
	public int scores = 0;
	public float money = 0;
	public int robotKilled = 0;
	public int robotLost = 0;
	public int gameWon = -1;
	public int portalPassed = 0;
	public List<ChatContent> chat = new List<ChatContent>();
	public bool levelLoaded = false;
	public GameObject gameObj = null;
	public bool isClientAndReady = false;
	
	public bool isFlyingRobotWaiting = false;		// whether the I have a flying robot waiting in the dropbox
	public bool flyingRobotEquipped = false;		// whether the flying robot is equipped
	
	/// <summary>
	/// Returns match statistics and readiness flags to their defaults but keeps player, teamNumber,
	/// nickName, isPlayerSide, chat and gameObj, so identity and chat history carry across matches.
	/// </summary>
	public void Reset()
	{
		matchFinished = false;
		scores = 0;
		money = 0;
		robotKilled = 0;
		robotLost = 0;
		gameWon = -1;
		portalPassed = 0;
		levelLoaded = false;
		isClientAndReady = false;
		
		isFlyingRobotWaiting = false;
		flyingRobotEquipped = false;
	}	
	
	public override string ToString ()
	{
		string ret = "";
		ret += "isPlayerSide:"+isPlayerSide+"\n";
		ret += "player:"+player+"\n";
		
		ret += "teamNumber:"+teamNumber+"\n";
		ret += "nickName:"+nickName+"\n";
		
		ret += "matchFinished:"+matchFinished+"\n";
		ret += "scores:"+scores+"\n";
		ret += "money:"+money+"\n";
		ret += "robotKilled:"+robotKilled+"\n";
		ret += "robotLost:"+robotLost+"\n";
		ret += "gameWon:"+gameWon+"\n";
		ret += "portalPassed:"+portalPassed+"\n";
		ret += "levelLoaded:"+levelLoaded+"\n";
		// Prints the name of the root of gameObj's hierarchy, not gameObj's own name; chat and the
		// flying robot flags are not written.
		if ( gameObj != null )
		{
			ret += "gameObj:"+gameObj.transform.root.name+"\n";
		}
		else
		{
			ret += "gameObj:null\n";
		}
		ret += "-------------------------------------------\n";
		return ret;
	}
}

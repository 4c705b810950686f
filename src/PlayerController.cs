/*
 * Drives a player's timed economy and robot output once the game has started. Settings such as
 * team, ownership, start and stop, and rates arrive as On* messages, and the RPC* methods
 * rebroadcast them to this object and its children. Each frame, Update pays credits every
 * timeUpdateMoney seconds, and only the server adds them to the team balance. On the owning peer
 * it also asks the server for a warrior every timeUpdateIntervall seconds.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
	public bool isMine = false;
	
	private bool produceRobotPerTime = false;
	private bool addMoneyPerTime = false;
	
	public bool gameStarted = false;
	public int teamNumber = -1;

	public float timeUpdateIntervall = 10;
	private float timeLastUpdate = Time.time;

	public int creditsPerTime = 1;
	public float timeUpdateMoney = 1.5f;
	private float timeLastUpdateMoney = Time.time;

	private void Awake()
	{
		networkView.group = 31;
	}

	private void OnSetTeam(int teamNumber)
	{
		this.teamNumber = teamNumber;
	}

	private void OnSetOwnership()
	{
		isMine = true;
	}

	private void OnSetEquipRobotReleaseTime(float time)
	{
		timeUpdateIntervall = time;
	}

	private void OnGameStarted()
	{
		gameStarted = true;
		// Setting the timer to zero means the first robot is requested as soon as Time.time passes
		// the interval: with the default 10 s and a game that starts 30 s after load, the request
		// goes out on the first frame.
		timeLastUpdate = 0;
	}

	private void OnGameOver()
	{
		gameStarted = false;
	}

	private void OnActivateMoneyPerTime()
	{
		addMoneyPerTime = true;
	}

	private void OnActivateRobotProduction()
	{
		produceRobotPerTime = true;
	}

	private void OnDeactivateMoneyPerTime()
	{
		addMoneyPerTime = false;
	}
	
	private void OnDeactivateRobotProduction()
	{
		produceRobotPerTime = false;
	}

	private void OnSetMoneyPerTime(int creditsPerTime)
	{
		this.creditsPerTime = creditsPerTime;
	}

	private void OnSetUpdateMoneyInSec(float timeUpdateMoney)
	{
		this.timeUpdateMoney = timeUpdateMoney;
	}
	
	private void OnSetEquipRobotOut()
	{
		networkView.RPC("RPCProduceWarrior", RPCMode.Server);
	}

	private void Update()
	{
		if(!gameStarted)
			return;

		// The money timer ticks on every peer. With creditsPerTime 1 and timeUpdateMoney 1.5, this
		// pays about 40 credits a minute. Local stats change only for the owner and the team
		// balance only on the server, so each credit is counted once on each side.
		if(addMoneyPerTime && Time.time - timeLastUpdateMoney > timeUpdateMoney)
		{
			timeLastUpdateMoney = Time.time;
			
			if(isMine)
			{
				UserStatistics.GetInstance().AddStatInt("SumMoney", creditsPerTime);
				UserStatistics.GetInstance().AddStatInt("CurrentMoney", creditsPerTime);
			}
				
			if(Network.isServer)
				GameLogic.GetInstance().AddMoney(teamNumber, creditsPerTime);
		}

		if(produceRobotPerTime)
		{
			// Only the owner sends the request, so the server gets one request per interval for
			// this player rather than one from every peer.
			if(isMine && (Time.time - timeLastUpdate > timeUpdateIntervall))
			{
				timeLastUpdate = Time.time;
				OnSetEquipRobotOut();
			}
		}
	}

	[RPC]
	private void RPCProduceWarrior()
	{
		// Broadcasting from the hierarchy root lets any receiver anywhere under it produce the
		// warrior.
		transform.root.BroadcastMessage("OnProduceWarrior", SendMessageOptions.DontRequireReceiver);
	}

	[RPC]
	private void RPCActivateMoneyPerTime()
	{
		BroadcastMessage("OnActivateMoneyPerTime");
	}

	[RPC]
	private void RPCDeactivateMoneyPerTime()
	{
		BroadcastMessage("OnDeactivateMoneyPerTime");
	}

	[RPC]
	private void RPCActivateRobotProduction()
	{
		BroadcastMessage("OnActivateRobotProduction");
	}

	[RPC]
	private void RPCDeactivateRobotProduction()
	{
		BroadcastMessage("OnDeactivateRobotProduction");
	}

	[RPC]
	private void RPCSetMoneyPerTime(int creditsPerTime)
	{
		BroadcastMessage("OnSetMoneyPerTime", creditsPerTime);
	}

	[RPC]
	private void RPCSetUpdateMoneyInSec(float timeUpdateMoney)
	{
		BroadcastMessage("OnSetUpdateMoneyInSec", timeUpdateMoney);
	}

	[RPC]
	private void RPCSetEquipRobotReleaseTime(float equipRobotIntervall)
	{
		BroadcastMessage("OnSetEquipRobotReleaseTime", equipRobotIntervall);
	}
}

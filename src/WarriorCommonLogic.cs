/*
 * Holds a robot's team, tag and score value and does the bookkeeping at its death. OnSetTeam tags
 * the robot relative to the local player, the upgrade messages add weighted amounts to scores, and
 * OnHit records the last team that hit it. OnDead credits kills, losses and scores on the server,
 * updates local statistics by tag, spawns a score text over opponents and removes this component.
 */
using UnityEngine;

public class WarriorCommonLogic: MonoBehaviour {
	public Transform prefabScoreText;		// for text shown when killing an opponent
	public bool isMine = false;
	public int scores = 0;
	public int teamNumber = -1;
	int whichTeamNumberHitsMeLast = -1;

	void OnSetTeam(int teamNumber) {
		this.teamNumber = teamNumber;
		PlayerInfo playerInfo = GameLogic.GetInstance().GetPlayer(Network.player);
		tag = "Warrior";
		// Missing local player info also yields "_Opponent".
		if (playerInfo!=null && playerInfo.teamNumber==teamNumber) {
			tag += "_Team";
		} else {
			tag += "_Opponent";
		}
	}
		
	void OnSetOwnership() {
		isMine = true;
	}
	
	void OnHit(AttackTarget hit) {
		whichTeamNumberHitsMeLast = hit.teamNumber;
	}
	
	void OnDead() {
		if (Network.isServer) {
			if (whichTeamNumberHitsMeLast == -1) {
				// With no recorded hit, the kill goes to the other of teams 1 and 2: team 1 maps
				// to 2, any other number to 1.
				whichTeamNumberHitsMeLast = (teamNumber!=1) ? 1 : 2;
			}
			GameLogic.GetInstance().AddRobotKilled(whichTeamNumberHitsMeLast);
			GameLogic.GetInstance().AddRobotLost(teamNumber);
			GameLogic.GetInstance().AddScores(whichTeamNumberHitsMeLast, scores);
		}
		// Runs on every peer, so each player's statistics follow their own team's view of the tag.
		if (tag=="Warrior_Team") {
			UserStatistics.GetInstance().AddStatInt("SumRobotsLost", 1);
			UserStatistics.GetInstance().AddStatInt("CurrentRobotsLost", 1);
		} else {
			UserStatistics.GetInstance().AddStatInt("SumRobotsKilled", 1);
			UserStatistics.GetInstance().AddStatInt("CurrentRobotsKilled", 1);
			UserStatistics.GetInstance().AddStatInt("SumScores", scores);
			UserStatistics.GetInstance().AddStatInt("CurrentScores", scores);
		}
		whichTeamNumberHitsMeLast = -1;
		// if the enemy robot is killed, the player get all the score
		if (tag=="Warrior_Opponent") {				
			Object scoreTextObj = Instantiate(prefabScoreText, transform.position, Quaternion.identity);
			GameObject scoreTextGameObj = ObjectToGameObject(scoreTextObj);
			scoreTextGameObj.SendMessage("OnSetTeam",  (tag=="Warrior_Opponent") ? false : true);
			scoreTextGameObj.SendMessage("OnSetText", "+" + scores.ToString());
		}
		
		Destroy (this);
	}
	
	void OnOpponentsBaseReachedToRPC() {
		networkView.RPC("RPCOpponentsBaseReached", RPCMode.All);
	}

	void OnGameOver() {
		SendMessage("OnDestroyStatusCircle");
		animation.Play("Dead");
	}
	
	void OnSetWalkSpeed(float score) {
		scores += (int) score;
	}
	
	void OnSetAttackRate(float score) {
		// The rate is inverted before truncation, e.g. 0.5 adds 2, while 1.1 adds 0 since 0.909
		// truncates to 0.
		scores += (int) (1.0f/score);
	}
	
	void OnSetAttackDamage(float score) {
		scores += (int) score;
	}
	
	void OnSetAttackDistance(float score) {
		scores += (int) score;
	}
	
	void OnSetHealth(float score) {
		// Truncation comes before the multiply: 2.9 adds 5 * 2 = 10.
		scores += 5 * (int) score;
	}
	
	void OnSetEnemyKOTime(float score) {
		scores += 5 * (int) score;
	}
	
	void OnSetOppositeTime(float score) {
		scores += 30 * (int) score;
	}
	
	void OnSetShieldPower(float score) {
		scores += 2 * (int) score;
	}
	
	void OnSetShieldRadius(float score) {
		scores += 3 * (int) score;
	}
	
	void OnSetTransportSpeed(float score) {
		scores += 10 * (int) score;
	}
	
	void OnSetIceTime(float score) {
		scores += 10 * (int) score;
	}
	
	void OnSetOilBrakeTime(float score) {
		scores += 10 * (int) score;
	}
	
	void OnSetRecyclingQuality(float score) {
		scores += 5 * (int) score;
	}

	void OnSetMoneyTeleporting(float score) {
		scores += 5 * (int) score;
	}
	
	// converts an InstantiatedObjekt to a GameObject
	public GameObject ObjectToGameObject(Object obj) {
		string strName = obj.name;
		// Renames the instance to this component's instance ID so GameObject.Find can locate it,
		// then restores the original name.
		obj.name = GetInstanceID().ToString();
		GameObject gO = GameObject.Find(obj.name);
		gO.name = strName;
		return gO;
	}
}

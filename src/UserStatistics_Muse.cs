using UnityEngine;
using System.Collections.Generic;
#if MUSE
using MuseBase;
#endif

public class UserStatistics_Muse : UserStatistics {	
	// set allowed achievements
	List<string> allowedAch = new List<string>();
	
	public UserStatistics_Muse(){
	}
	
	protected override void SetAchievement(string achName) {
		base.SetAchievement(achName);
		#if MUSE
		foreach(string ach in allowedAch) {
			if(ach == achName) {

				Debug.Log("Muse: SetAchievement(" + achName + ")");
				
				if (achName == "ACH_WIN_FIRST_ARENA") {
					MuseBase.ScoresManager.SetAchievement("Cleaner I");
				}

				if (achName == "ACH_WIN_SECOND_ARENA") {
					MuseBase.ScoresManager.SetAchievement("Cleaner II");
				}

				if (achName == "ACH_WIN_ALL_ARENA") {
					MuseBase.ScoresManager.SetAchievement("Cleaner III");
				}

				if (achName == "ACH_1000_CREDITS") {
					MuseBase.ScoresManager.SetAchievement("Miser");
				}

				if (achName == "ACH_KILL_100_BOTS") {
					MuseBase.ScoresManager.SetAchievement("Killer");
				}

				if (achName == "ACH_5MIN_MATCH") {
					MuseBase.ScoresManager.SetAchievement("Quickie");
				}

				if (achName == "ACH_500K_SCORES") {
					MuseBase.ScoresManager.SetAchievement("Scorcher");
				}
				break;
			}
		}
		#endif
	}
	
	protected override void Awake() {
		base.Awake();
		
		// Set instance so it will be accessible as singleton from other script like "achievements" etc
		UserStatistics.instance = this;
		
		allowedAch.Add("ACH_WIN_FIRST_ARENA");
		allowedAch.Add("ACH_WIN_SECOND_ARENA");
		allowedAch.Add("ACH_WIN_ALL_ARENA");
		allowedAch.Add("ACH_1000_CREDITS");
		allowedAch.Add("ACH_KILL_100_BOTS");
		allowedAch.Add("ACH_5MIN_MATCH");
		allowedAch.Add("ACH_500K_SCORES");
	}
	
	protected override void Start() {
		base.Start();
		
		InvokeRepeating("CheckMuseLoaded", 0.2f, 0.2f);
	}
	
    private void CheckMuseLoaded() {	
		if(CommonGlobalData.GetInstance() == null) {
			return;
		}
		InitMuse();
		CancelInvoke("CheckMuseLoaded");
	}
	
	private void InitMuse() {
		if(CommonGlobalData.GetInstance().debugSetFullverion == true) {
			return;
		}
		bool noUser = false;
		bool noGame = false;
		bool notPurchased = false;
		
		#if MUSE
		noUser = (MuseBase.MuseGames.User == null);
		if(!noUser) {
		  noGame = (MuseBase.MuseGames.Game == null);
		}
		if(!noUser && !noGame) {
		  notPurchased = (!MuseGames.Game.FullVersionPurchased);
		}
		#endif
		
		if(noUser || noGame || notPurchased) {
			// demo!!
			GameObject tmpChild;
			foreach( GameObject g in FindObjectsOfType( typeof( GameObject ) ) )
			{
				tmpChild = g;
				tmpChild.SendMessage("OnSetDemoVersion", SendMessageOptions.DontRequireReceiver);
			}
        }
	}
	
	public override float GetStatFloat(string statName) {
		#if MUSE
		if(MuseBase.MuseGames.User != null)
		{
		  Debug.Log("Muse: GetStatFloat(" + statName + ")");
		  return MuseBase.MuseGames.UserData.GetFloat(statName);
		}
		#endif
		return base.GetStatFloat(statName);
	}
	
	public override void SetStatFloat(string statName, float value) {
		#if MUSE
		if(MuseBase.MuseGames.User != null)
		{
		  Debug.Log("Muse: SetStatFloat(" + statName + ", " + value + ")");
		  MuseBase.MuseGames.UserData.SetFloat(statName, value);
		  MuseBase.MuseGames.UserData.Update();
		}
		#endif
		base.SetStatFloat(statName, value);
	}
	
	public override void AddStatFloat(string statName, float value) {
		SetStatFloat(statName, GetStatFloat(statName) + value);
	}
		
	public override int GetStatInt(string statName) {
		#if MUSE
		if(MuseBase.MuseGames.User != null)
		{
		  return MuseBase.MuseGames.UserData.GetInt(statName);
		}
		#endif
		return base.GetStatInt(statName);
	}
	
	public override void SetStatInt(string statName, int value) {
		bool demoMode = CommonGlobalData.GetInstance().IsGameDemoVersion();

		#if MUSE
		if(MuseBase.MuseGames.User != null) {
			if(statName == "SumScores") {
				string type = "Full";
 
				if(demoMode) {
					type = "Demo";
				}				
				
				MuseBase.ScoresManager.SaveScore(0, type, value);
			}
		  	MuseBase.MuseGames.UserData.SetInt(statName, value);
		  	MuseBase.MuseGames.UserData.Update();
		}
		#endif
		base.SetStatInt(statName, value);
	}
	
	public override void AddStatInt(string statName, int value) {
		SetStatInt(statName, GetStatInt(statName) + value);
	}
}

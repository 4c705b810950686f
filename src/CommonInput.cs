/*
 * Handles in-game keys. Escape toggles pause together with the in-game menu, and when debug is
 * set, function keys trigger cheats and network diagnostics. Input is ignored until an
 * OnGameStarted message arrives and again after OnGameOver.
 */
using UnityEngine;

public class CommonInput : MonoBehaviour{

	public Transform prefabMainMenu;

	private Object savedMenuPrefab;
	static private CommonInput instance;
	private bool gameStarted;
	public bool debug;

	private void Awake(	) {
		DontDestroyOnLoad(this.gameObject);
		if(instance != null) {
			Debug.LogError("Cannot have two instances of singleton. Self destruction in 3...");
			Destroy(this);
			return;
		}
		instance = this;
	}
	
	public static CommonInput GetInstance() {
		if(instance == null) {
			Debug.LogError("Attempt to access instance of MonoBehaviour singleton earlier than Start or without it being attached to a GameObject.");
		}
		return instance;
	}


	/// <summary>
	/// These two methods are reached by name through SendMessage, so renaming them silently stops
	/// input from switching on or off.
	/// </summary>
	private void OnGameStarted() {
		gameStarted = true;
	}

	private void OnGameOver() {
		gameStarted = false;
	}
	// Update is called once per frame
	void Update () {

		if (!gameStarted)
			return;
		
		// Every debug key acts on key release, and most act on the local player's team taken from
		// GameLogic.
		if(debug) {
			if(Input.GetKeyUp (KeyCode.F2)) {
				PlayerInfo player = GameLogic.GetInstance().GetPlayer();
				GameLogic.GetInstance().AddMoney(player.teamNumber, 1000);
			}

			// Asks every active GameObject to end the current level through OnEndThisLevel.
			if(Input.GetKeyUp (KeyCode.F3)) {
				GameObject go;
				foreach (Object o in FindObjectsOfType(typeof(GameObject))) {
					go = (GameObject)o;
					go.SendMessage("OnEndThisLevel", SendMessageOptions.DontRequireReceiver);
				}
			}
			
			// Adds the same 10000 both to the CurrentScores statistic and to the team score.
			if(Input.GetKeyUp (KeyCode.F4)) {
				UserStatistics.GetInstance().AddStatInt("CurrentScores", 10000);
				PlayerInfo player = GameLogic.GetInstance().GetPlayer();
				GameLogic.GetInstance().AddScores(player.teamNumber, 10000);
			}
			
			if(Input.GetKeyUp (KeyCode.F5)) {
				PlayerInfo player = GameLogic.GetInstance().GetPlayer();
				GameLogic.GetInstance().SetTeamNumberLost(player.teamNumber, false);
			}
			
			if(Input.GetKeyUp (KeyCode.F6)) {
				PlayerInfo player = GameLogic.GetInstance().GetPlayer();
				GameLogic.GetInstance().SetTeamNumberWon(player.teamNumber, true);
			}
			
			if(Input.GetKeyUp (KeyCode.F7)) {
				PlayerInfo player = GameLogic.GetInstance().GetPlayer();
				GameLogic.GetInstance().SetTeamNumberLost(player.teamNumber, true);
			}
			
			if(Input.GetKeyUp (KeyCode.F10)) {
				Debug.Log("---------------------------------------------");
				GameObject go;
				foreach (Object o in FindObjectsOfType(typeof(GameObject))) {
					go = (GameObject)o;
					if(go.networkView != null) {
						Debug.Log("networkView.viewID:" + go.networkView.viewID + ", networkView.goup:" + go.networkView.group + ", go.name:" + go.name + ", root:" +  go.transform.root.name);
					}
				}
			}
			
			if(Input.GetKeyUp (KeyCode.F11)) {
				Debug.Log("--------------viewIDPool--------------");
				int c = GameLogic.GetInstance().viewIDPool.Count;
				Debug.Log("count:" + c);
				// The entries and index are printed only for a non-empty pool, so an empty pool is
				// never indexed.
				if(c > 0) {
					Debug.Log("First ID:" + GameLogic.GetInstance().viewIDPool[0]);
					Debug.Log("Last ID:" + GameLogic.GetInstance().viewIDPool[c-1]);
					Debug.Log("ViewIDIndex:" + GameLogic.GetInstance().currentViewIDIndex);
				}
			}
		}
				
		// An open InGame menu means paused: with no menu the game pauses and the menu fades in,
		// otherwise the game resumes and the GUI fades out. The argument is true only when there
		// are no network connections.
		if(Input.GetKeyUp (KeyCode.Escape)) {
			if (GUIController.GetInstance().InGame == null) {
				GameLogic.GetInstance().PauseGame(Network.connections.Length == 0);
				GUIController.GetInstance().FadeOver("InGame");
			} else {
				GameLogic.GetInstance().UnPauseGame(Network.connections.Length == 0);
				GUIController.GetInstance().FadeOutGUI();
			}
		}
		
	}
	
	/// <summary>
	/// The same name-swap lookup as in CommonGlobalData.
	/// </summary>
	public GameObject ObjectToGameObject(Object obj) {
		string originalName = obj.name;
		obj.name = this.GetInstanceID().ToString();
		GameObject go = GameObject.Find(obj.name);
		go.name = originalName;
		return go;
	}
}

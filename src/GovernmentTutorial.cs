/*
 * Loads and wraps the tutorial texts, then plays them as timed dialogue in popups. FixedUpdate
 * counts the objects tagged Warrior_Team. When exactly one is left, the dialup sequence starts.
 * After that, once player 2 has passed the portal five times with one such object left, the str20
 * sequence starts. Each Show_ method broadcasts its text to the popup most recently stored in go
 * and schedules the next step with Invoke, so ShowPopup must run before any Show_ call.
 * OnTutorialFinished plays the closing text and then EndTutorial records the win.
 */
using UnityEngine;

public class GovernmentTutorial : MonoBehaviour {

	public Transform popup;
	
	public bool testMode;
	
	private bool bLogicDone01;
	private bool bLogicDone02;
	
	private GameObject go;
	
	private string strDialup = "BOB_TUTORIAL_1_DIALUP";
	private string str11 = "BOB_TUTORIAL_1_11";
	private string str12 = "BOB_TUTORIAL_1_12";
	private string str13 = "BOB_TUTORIAL_1_13";
	private string str14 = "BOB_TUTORIAL_1_14";
	private string str15 = "BOB_TUTORIAL_1_15";
	private string str16 = "BOB_TUTORIAL_1_16";
	private string str17 = "BOB_TUTORIAL_1_17";
	private string str18 = "BOB_TUTORIAL_1_18";
	private string str20 = "BOB_TUTORIAL_1_20";
	private string str21 = "BOB_TUTORIAL_1_21";
	private string str22 = "BOB_TUTORIAL_1_22";
	private string str30 = "BOB_TUTORIAL_1_30";
	
	public int maxCPL = 15;
	
	void Awake()
	{
		// Each key is replaced by its localized text, broken into lines by StringUtil.BreakInLines
		// with maxCPL. This happens in Awake so that the texts are ready before Start or any
		// scheduled Show_ call.
		strDialup = StringUtil.BreakInLines( maxCPL, Locale.GetInstance().GetValue( strDialup ) );
		
		str11 = StringUtil.BreakInLines( maxCPL, Locale.GetInstance().GetValue( str11 ) );
		str12 = StringUtil.BreakInLines( maxCPL, Locale.GetInstance().GetValue( str12 ) );
		str13 = StringUtil.BreakInLines( maxCPL, Locale.GetInstance().GetValue( str13 ) );
		str14 = StringUtil.BreakInLines( maxCPL, Locale.GetInstance().GetValue( str14 ) );
		str15 = StringUtil.BreakInLines( maxCPL, Locale.GetInstance().GetValue( str15 ) );
		str16 = StringUtil.BreakInLines( maxCPL, Locale.GetInstance().GetValue( str16 ) );
		str17 = StringUtil.BreakInLines( maxCPL, Locale.GetInstance().GetValue( str17 ) );
		str18 = StringUtil.BreakInLines( maxCPL, Locale.GetInstance().GetValue( str18 ) );	
		
		str20 = StringUtil.BreakInLines( maxCPL, Locale.GetInstance().GetValue( str20 ) );
		str21 = StringUtil.BreakInLines( maxCPL, Locale.GetInstance().GetValue( str21 ) );
		str22 = StringUtil.BreakInLines( maxCPL, Locale.GetInstance().GetValue( str22 ) );
		
		str30 = StringUtil.BreakInLines( maxCPL, Locale.GetInstance().GetValue( str30 ) );
	}
	
	// Use this for initialization
	void Start () {
		// Test mode starts the dialup sequence at once, without waiting for the Warrior_Team
		// count.
		if(testMode) {
			Invoke("ShowPopup",0);		
			Invoke("Show_Dialup",1);
		}
		
		UserStatistics.GetInstance().MatchStarted(1f);
	}
	
	void FixedUpdate () {
		// The flag makes this fire only once, so later frames with one Warrior_Team object left do
		// not schedule the popup again.
		if(!bLogicDone02) {
			GameObject[] arr = GameObject.FindGameObjectsWithTag("Warrior_Team");			
			if(arr.Length==1) {				
				// The popup is created at delay 0 and the text is sent at delay 1, so go is set
				// before the broadcast.
				Invoke("ShowPopup",0);
				Invoke("Show_Dialup",1);
				bLogicDone02 = true;
			}
		}
	
		// The second stage can only fire after the first. It needs portalPassed of player 2 to
		// equal exactly 5 while one Warrior_Team object remains.
		if(!bLogicDone01 && bLogicDone02) {
			GameObject[] arr = GameObject.FindGameObjectsWithTag("Warrior_Team");			
			if(GameLogic.GetInstance().GetPlayer(2).portalPassed==5 && arr.Length==1) {				
				Invoke("ShowPopup",0);
				Invoke("Show_20",1);
				bLogicDone01 = true;
			}
		}
	}
	
	void Show_Dialup()
	{
		go.BroadcastMessage("OnSetText",strDialup);		
		// The dialup text stays 6 seconds before str11 replaces it, and the modem sound starts 1
		// second in.
		Invoke("Show_11",6);
		
		Invoke("PlayDialupSound",1);
	}
	
	void Show_11()
	{
		go.BroadcastMessage("OnSetText",str11);		
		Invoke("Show_12",7);
	}
	void Show_12()
	{
		go.BroadcastMessage("OnSetText",str12);		
		Invoke("Show_13",10);
	}
	void Show_13()
	{
		go.BroadcastMessage("OnSetText",str13);		
		// From here the conversation ends at +8, a new popup opens at +13 and str14 goes into it
		// at +14, so the str14 to str18 chain always writes to a fresh go.
		Invoke("Show_End",8);
		Invoke("ShowPopup",13);
		Invoke("Show_14",14);
	}
	void Show_14()
	{
		go.BroadcastMessage("OnSetText",str14);		
		Invoke("Show_15",8);
	}
	void Show_15()
	{
		go.BroadcastMessage("OnSetText",str15);		
		Invoke("Show_16",9);
	}
	void Show_16()
	{
		go.BroadcastMessage("OnSetText",str16);		
		Invoke("Show_17",7);
	}
	void Show_17()
	{
		go.BroadcastMessage("OnSetText",str17);		
		Invoke("Show_18",5);
	}
	void Show_18()
	{
		go.BroadcastMessage("OnSetText",str18);		
		Invoke("Show_End",4);
	}
	
	void Show_20()
	{
		go.BroadcastMessage("OnSetText",str20);		
		Invoke("Show_21",8);
	}
	void Show_21()
	{
		go.BroadcastMessage("OnSetText",str21);		
		Invoke("Show_22",10);
	}
	void Show_22()
	{
		go.BroadcastMessage("OnSetText",str22);		
		Invoke("Show_End",8);
	}	
	
	void Show_30()
	{
		go.BroadcastMessage("OnSetText",str30);		
		Invoke("Show_End",8);
		// EndTutorial runs one second after the closing conversation is told to end.
		Invoke("EndTutorial",9);
	}	
		
	void ShowPopup()
	{
		// Instantiating a Transform prefab returns the clone typed as Object. It is converted back
		// to reach its GameObject. Overwriting go means older popups no longer get texts.
		Object obj = Instantiate(popup,Vector3.zero,Quaternion.identity);
		go = ObjectToGameObject(obj);
	}	
	void Show_End()
	{
		go.BroadcastMessage("InvokeEndConversation");		
	}
	
	void PlayDialupSound()
	{
		SoundController.GetInstance().PlaySound("DialUpModem");
	}
	
	void OnTutorialFinished()
	{
		Invoke("ShowPopup",0);		
		Invoke("Show_30",1);
	}
	
	void EndTutorial()
	{
		// The team of the player returned by GetPlayer() is marked as winner before statistics
		// stop.
		PlayerInfo pi = GameLogic.GetInstance().GetPlayer();	
		GameLogic.GetInstance().SetTeamNumberWon( pi.teamNumber, true );
		UserStatistics.GetInstance().MatchStopped();
	}
	
	public GameObject ObjectToGameObject(Object obj)
    {
        // The cast throws InvalidCastException unless obj is a Transform, so popup has to stay a
        // Transform.
        Transform t = (Transform)obj;
        return t.gameObject;
    }
}

/*
 * Fetches high-score data from one web endpoint and draws it with Unity's immediate-mode GUI. Each
 * request is a POST form whose "type" field picks the action, and each reply is pipe-separated
 * text read by position. Start launches up to three coroutines at once: the global list, the
 * player's stored best entry, and the rank the current match score would get. They write into
 * shared fields (highscores, scores, nickname, time, rank, new_rank, msg) as their replies arrive,
 * and OnGUI redraws every frame from whatever has arrived. The add button runs postScores, which
 * sends an update or an add, broadcasts OnUserAddedHighscores to every GameObject, and then calls
 * Start to reload everything.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

public class GUIHighscores : MonoBehaviour {

	/// <summary>
	/// One row of the global list. getScores fills only score, name and time, so id keeps its
	/// default.
	/// </summary>
	public class HighScore
	{
		public int id = -1;
		public string name = "";
		public int score = -1;
		
		public string time = "";
	}
	
	/// <summary>
	/// Limits postScores to one submission per component instance. Nothing here clears it,
	/// including the reload through Start.
	/// </summary>
	private bool added = false;
	
	private bool show = false;
	
	/// <summary>
	/// The player's stored rank, read from the "Best" reply.
	/// </summary>
	private int rank = 0;
	/// <summary>
	/// The rank the server reports for new_score, or 0 if the reply was empty.
	/// </summary>
	private int new_rank = 0;

	/// <summary>
	/// The player's stored best score. It is compared with new_score to colour the results and to
	/// enable the add button.
	/// </summary>
	private int scores = 0;
	
	private int new_score = 0;

	private List<HighScore> highscores = new List<HighScore>();

	/// <summary>
	/// Panel size within the 1680x1050 layout that OnGUI centres against.
	/// </summary>
	private int width = 1150;
	private int height = 900;
	
	private string postURL = "http://highscores.example/content/pod_highscores.php";
	
	/// <summary>
	/// Holds "Loading..." or the last request error. While it is non-empty the add button is not
	/// drawn.
	/// </summary>
	private string msg = "";
	
	private bool newRecord = true;
	
	private string nickname = "";
	
	private string time = "time";
	
	private void Start()
	{
		msg = "Loading...";
		
		nickname = CommonGlobalData.GetInstance().GetNickname();
		// Shortens long names, so a 15-character nickname becomes its first 12 characters plus
		// "...", 15 characters in all.
		nickname = nickname.Length <= 12 ? nickname : nickname.Substring(0, 12) + "...";

		new_score = UserStatistics.GetInstance().GetStatInt("CurrentScores");
		
		// The three requests run concurrently. msg stays "Loading..." until getScores succeeds,
		// and any request that fails overwrites it with its error.
		StartCoroutine(getScores());
		
		// no identification -> smth wrong -> dont get score
		if (CommonGlobalData.GetInstance().GetGameID() > 0)
		{
			StartCoroutine(getYourScoresFromServer());
		}
		
		if (new_score > 0)
			StartCoroutine(getYourRankFromServerIfAdded());
	}

	private IEnumerator postScores()
	{
		if (added == false)
		{
			// Set before the first yield, so a second click while the request is in flight does
			// not post again.
			added = true;
			
			// The hash for an Add covers the shortened nickname, the score and a fixed suffix, in
			// that order.
			string first_hash = strToMd5(nickname + new_score + "HIGHSCORE_SALT_PLACEHOLDER");
			
			// Create a form object for sending high score data to the server
	        WWWForm form = new WWWForm();
			
			// With a known game id the stored entry is updated instead. That hash covers only the
			// score and the suffix.
			if (CommonGlobalData.GetInstance().GetGameID() > 0)
			{
		        form.AddField("id", CommonGlobalData.GetInstance().GetGameID());
		        form.AddField("score", new_score);
		        form.AddField("nickname", CommonGlobalData.GetInstance().GetNickname());
		        form.AddField("hash", strToMd5(new_score + "HIGHSCORE_SALT_PLACEHOLDER"));
		        form.AddField("type", "Update");
				
				var www = new WWW(postURL, form);
		        // Wait until the download is done
		        yield return www;
		        if (www.error != null) 
					msg = www.error;
			} else {
				
		        form.AddField("nickname", nickname);
		        form.AddField("score", new_score);
		        form.AddField("hash", first_hash);
		        form.AddField("type", "Add");
				
				var www = new WWW(postURL, form);
		        // Wait until the download is done
		        yield return www;
		        if (www.error != null) 
					msg = www.error;
				else {
					String text = www.data;
					Debug.Log(text);
					// The reply body is read as the new entry's id. Only a positive value is
					// stored, which makes later submissions take the Update branch.
					int new_id = Convert.ToInt32(text);
					if (new_id > 0 && new_id < Int32.MaxValue)
					{
						CommonGlobalData.GetInstance().SetGameID(new_id);
					}
				}
			}
			
			// notify the other objects
			var objs = FindObjectsOfType(typeof(GameObject));
	        for (int i = 0, c = objs.Length; i < c; i++)
	        {
	           var obj = (GameObject)objs[i];
	           // DontRequireReceiver lets objects without an OnUserAddedHighscores handler ignore
	           // the message instead of logging an error.
	           obj.SendMessage("OnUserAddedHighscores", SendMessageOptions.DontRequireReceiver);
	        }
			
			// just poll data from server again
			Start();
		}
	}
	
	private IEnumerator getScores()
	{
		// Cleared first, so the table stays hidden until a fresh reply arrives and no rows are
		// duplicated on reload.
		highscores.Clear();
		// Create a form object for sending high score data to the server
        WWWForm form = new WWWForm();
		
		form.AddField("type", "Get");
		
		var www = new WWW(postURL, form);
        // Wait until the download is done
        yield return www;
        // if there's an error, show it
        if (www.error != null) {
			msg = www.error;
		} else {
			msg = "";
			
			HighScore temp = null;
			
			string text = www.data;
			
			// Rows come in triples: score|name|timestamp. For "500|abc|<timestamp>|", index 0
			// creates the row, 1 sets the name, and 2 converts the time and adds the row. The
			// trailing empty index 3 is skipped by the empty-string check.
			string[] parts = text.Split('|');
			// inefficient
			for (int i = 0; i < parts.Length; ++i)
			{
				string s = parts[i];
				if (i % 3 == 0 && s != "")
				{
					temp = new HighScore();
					temp.score = Convert.ToInt32(s);
				}
				
				if (i % 3 == 1)
					temp.name = s;
				if (i % 3 == 2)
				{
					temp.time = ConvertToReadableTime(s);
					highscores.Add(temp);
				}
			}
		}
	}
	
	private IEnumerator getYourScoresFromServer()
	{
		// Create a form object for sending high score data to the server
        WWWForm form = new WWWForm();
		
		form.AddField("type", "Best");
		
		form.AddField("id", CommonGlobalData.GetInstance().GetGameID());
		
		var www = new WWW(postURL, form);
        // Wait until the download is done
        yield return www;
        // if there's an error, show it
        if (www.error != null) {
			msg = www.error;
		} else {
			string text = www.data;
			// Here the reply is one group of four fields: score|nickname|timestamp|rank. The
			// nickname field is replaced with the server's spelling.
			string[] parts = text.Split('|');
			// inefficient
			for (int i = 0; i < parts.Length; ++i)
			{
				string s = parts[i];
				if (i % 4 == 0 && s != "")
				{
					scores = Convert.ToInt32(s);
				}
				
				if (i % 4 == 1)
					nickname = s;
				if (i % 4 == 2)
					time = ConvertToReadableTime(s);
				if (i % 4 == 3)
					rank = Convert.ToInt32(s);
			}
		}
	}
	
	private IEnumerator getYourRankFromServerIfAdded()
	{
		// Create a form object for sending high score data to the server
        WWWForm form = new WWWForm();
		
		form.AddField("type", "GetRank");
		form.AddField("score", new_score);
		
		var www = new WWW(postURL, form);
        // Wait until the download is done
        yield return www;
        // if there's an error, show it
        if (www.error != null) {
			msg = www.error;
		} else {
			string text = www.data;
			// An empty reply leaves new_rank unchanged.
			if (text != "")
				new_rank = Convert.ToInt32(text);
		}
	}
	
	/// <summary>
	/// Returns the MD5 of the UTF-8 bytes as lowercase hex. Each byte is padded to two digits, so
	/// 0x0a becomes "0a", and the 16 bytes give 32 characters.
	/// </summary>
	private string strToMd5(string strToEncrypt)
    {
 		System.Text.UTF8Encoding ByteConverter = new System.Text.UTF8Encoding();
        byte[] bytesToHash = ByteConverter.GetBytes(strToEncrypt);        
        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
        byte[] result = md5.ComputeHash(bytesToHash);
        
		string hex = "";
		
        // Build the final string by converting each byte
        // into hex and appending it to the result
        for (int i = 0; i < result.Length; i++)
        {
        	hex += Convert.ToString(result[i], 16).PadLeft(2, '0');
        }

        return hex.PadLeft(32, '0');

    }
	
	/// <summary>
	/// Keeps only the date part. The first two '-' pieces are appended with a trailing '-', and the
	/// third is cut at the first ':' and then at the first space. For example "YYYY-MM-DD hh:mm:ss"
	/// yields "YYYY-MM-DD".
	/// </summary>
	private string ConvertToReadableTime(string timestamp)
	{
		string returnMe = "";
		
		string[] parts = timestamp.Split('-');
		for (int i = 1; i <= parts.Length; i++)
		{
			string s = parts[i-1];
			if (i < 3)
			{
				returnMe += s + "-";
			} else {
				string[] parts2 = s.Split (':');
					
				string[] parts3 = parts2[0].Split(' ');
				returnMe += "" + parts3[0];
			}
		}
		
		return returnMe;
	}
	

    void OnGUI()
    {
		GUIController.GetInstance().OnPreGUI();
		GUIController.GetInstance().DrawCommonBackground();
		
		// Centres the panel: (1680-1150)/2 = 265 and (1050-900)/2 = 75.
		GUI.Box(new Rect((1680 - width)/2, (1050 - height) / 2, width, height), "", new GUIStyle("bg_big"));
	
		// Serves as a title banner that overlaps the panel's top edge by 43 px. Its click result
		// is ignored.
		GUIWrapper.Button(new Rect((1680 - 338) / 2, (1050 - height) / 2 - 43, 338, 86), Locale.GetInstance().Get("HIGHSCORES"), new GUIStyle("bg_topic"));

		GUI.BeginGroup(new Rect((1680 - width)/2, (1050 - height) / 2, width, height));

		if (highscores.Count > 0)
		{
			GUIWrapper.Label(new Rect(50, 75 + 25, width - 100, height - 100),
				"-------------------------------------------------------------------------------------------------------------------", new GUIStyle("text"));
			
			GUIWrapper.Label(new Rect(50, 75, width - 100, height - 100), Locale.GetInstance().Get("RANK"), new GUIStyle("text"));
			GUIWrapper.Label(new Rect(175, 75, width - 100, height - 100), Locale.GetInstance().Get("SCORES"), new GUIStyle("text"));
			GUIWrapper.Label(new Rect(400, 75, width - 100, height - 100), Locale.GetInstance().Get("NICKNAME"), new GUIStyle("text"));
			GUIWrapper.Label(new Rect(800, 75, width - 100, height - 100), Locale.GetInstance().Get("CHRONOLOGY"), new GUIStyle("text"));
			
			// Draws at most ten rows, 50 px apart from y = 140.
			for (int i = 0; i < 10 && i < highscores.Count; i++)
			{
				HighScore hs = highscores[i];
				
				string name = hs.name.Length <= 12 ? hs.name : hs.name.Substring(0, 12) + "...";
				
				GUIWrapper.Label(new Rect(75, 140 + i * 50, width - 100, height - 100), (i+1).ToString(),
						new GUIStyle("text"));
				GUIWrapper.Label(new Rect(150, 140 + i * 50, width - 100, height - 100), hs.score.ToString(),
						new GUIStyle("text"));
				GUIWrapper.Label(new Rect(400, 140 + i * 50, width - 100, height - 100), name, new GUIStyle("text"));
				
				GUIWrapper.Label(new Rect(800, 140 + i * 50, width - 100, height - 100), hs.time, new GUIStyle("text"));
			}
			
			GUIWrapper.Label(new Rect(50, 675, width - 100, height - 100),	Locale.GetInstance().Get("YOUR_SCORES"), new GUIStyle("text"));
			GUIWrapper.Label(new Rect(50, 675 + 25, width - 100, height - 100),
				"-------------------------------------------------------------------------------------------------------------------", new GUIStyle("text"));
			
			// The new-score row appears only for a positive match score that differs from the
			// stored best.
			if (new_score > 0 && new_score != scores)
			{
				// A lower rank number is better. Stored rank 7 and new rank 3 give deltaRank 4,
				// drawn green; a negative value is drawn red.
				int deltaRank = rank - new_rank;
				int deltaScore = new_score - scores;
				
				GUIWrapper.Label(new Rect(350, 675, width - 100, height - 100), new_score.ToString(), new GUIStyle("text"), Color.yellow);
				GUIWrapper.Label(new Rect(50, 800, width - 100, height - 100), new_rank.ToString(), new GUIStyle("text"),
					deltaRank < 0 ? Color.red : Color.green);
				GUIWrapper.Label(new Rect(175, 800, width - 100, height - 100), new_score.ToString(), new GUIStyle("text"),
					deltaScore <= 0 ? Color.red : Color.green);

				if (deltaScore > 0)
					GUIWrapper.Label(new Rect(800, 675, width - 100, height - 100), Locale.GetInstance().Get("NEWRECORD"), new GUIStyle("text"), Color.red);
			}
			
			// id == 0 -> update ur highscore by hand -> not possible
			if (CommonGlobalData.GetInstance().GetGameID() > 0)
			{
				GUIWrapper.Label(new Rect(50, 750, width - 100, height - 100), rank.ToString(),
					new GUIStyle("text"));
				GUIWrapper.Label(new Rect(175, 750, width - 100, height - 100), scores.ToString(),
						new GUIStyle("text"));
				GUIWrapper.Label(new Rect(400, 750, width - 100, height - 100), nickname, new GUIStyle("text"));
				GUIWrapper.Label(new Rect(800, 750, width - 100, height - 100), time, new GUIStyle("text"));
			} else {
				GUIWrapper.Label(new Rect(50, 750, width - 100, height - 100), Locale.GetInstance().Get("NOT_RANKED"), new GUIStyle("text"));
			}
		}

		if (msg != "")
		{
			GUIWrapper.Label(new Rect(50, 850, width - 100, height - 100), msg, new GUIStyle("text_small"));
		}
		
		// GUI.enabled is global state, so it is re-enabled before the Back button. Otherwise the
		// Back button would inherit the add button's disabled state.
		GUI.enabled = false;
		
		if (new_score > 0 && new_score > scores)
			GUI.enabled = true;		
		
		// Not drawn while loading or after an error.
		if (msg == "")
		{
			if(GUIWrapper.Button(new Rect(475, 795, 350, 80), Locale.GetInstance().Get("ADD_SCORE")))
			{
				StartCoroutine(postScores());
			}
		}

		GUI.enabled	= true;

		if(GUIWrapper.Button(new Rect(875, 795, 250, 80), Locale.GetInstance().Get("BACK")))
		{
			GUIController.GetInstance().FadeOver("MainMenu");
		}

		GUI.EndGroup();
	}
}

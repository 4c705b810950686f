/*
 * Shows a highscore table that persists across levels and lets the player submit their score.
 * Start hides the add button when the score is zero. It then loads the list from the Muse service
 * when a /MuseConfig object exists, and from the web form at postURL otherwise. Submitting posts
 * the nickname, the score and an MD5 hash, reloads the list and sends OnUserAddedHighscores to
 * every GameObject. The table is three GUIText columns filled one line per entry.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Security.Cryptography;
using System.Text;

public class Highscores : MonoBehaviour
{
	public Transform prefabMultiplayerMenu;

	private bool added = false;
	private Transform error;
	private Transform scores;
	private Transform nicknames;
	private Transform timestamps;
	private Transform yourScores;
	private Transform addScoreBtn;
	
	string secretKey = "YOUR_SECRET_KEY";
	string postURL = "http://highscores.example/content/pod_highscores.php";
	
	private void Awake()
	{
		// Keeps the whole hierarchy alive across level loads until OnExitBtnDown destroys it.
		DontDestroyOnLoad(transform.root);
		
		GUIGlobal.TranslateForeground(transform.root);

		Texture2D texBtnBlauSmall = (Texture2D)ResourceManager.GetInstance().GetResource("Textures/GUI/Common/BtnSmall", typeof(Texture2D));
		Texture2D texBtnGruenSmall = (Texture2D)ResourceManager.GetInstance().GetResource("Textures/GUI/Common/BtnSmallOver", typeof(Texture2D));
		Texture2D texBtnBlauMiddle = (Texture2D)ResourceManager.GetInstance().GetResource("Textures/GUI/Common/BtnMiddle", typeof(Texture2D));
		Texture2D texBtnGruenMiddle = (Texture2D)ResourceManager.GetInstance().GetResource("Textures/GUI/Common/BtnMiddleOver", typeof(Texture2D));
		
		Texture2D texBtnBlauBig = (Texture2D)ResourceManager.GetInstance().GetResource("Textures/GUI/Common/BtnVast", typeof(Texture2D));
		Texture2D texBtnGruenBig = (Texture2D)ResourceManager.GetInstance().GetResource("Textures/GUI/Common/BtnVastOver", typeof(Texture2D));

		MainMenuButton btn;
		
		btn = (MainMenuButton)transform.Find("BtnExit").gameObject.GetComponent(typeof(MainMenuButton));
		btn.origTexture = texBtnBlauSmall;
		btn.overTexture = texBtnGruenSmall;

		btn = (MainMenuButton)transform.Find("BtnAddScore").gameObject.GetComponent(typeof(MainMenuButton));
		btn.origTexture = texBtnBlauMiddle;
		btn.overTexture = texBtnGruenMiddle;
	}

	void Start()
	{
		error = transform.Find("Error");
		scores = transform.Find("Scores");
		nicknames = transform.Find("Nicknames");
		timestamps = transform.Find("Timestamps");
		yourScores = transform.Find("YourScores");
		addScoreBtn = transform.Find("BtnAddScore");
		
		error.guiText.text = "";
		
		PlayerInfo player = GameLogic.GetInstance().GetPlayer();
		
		int iScores = 0;
		
		if( player != null )
			iScores = player.scores;
		
		if( iScores == 0 )
		{
			addScoreBtn.gameObject.SetActiveRecursively( false );
		}
		
		// Appends the number to the label's existing text, so the label's prefix is kept.
		yourScores.guiText.text += iScores;
				
		if( GameObject.Find( "/MuseConfig" ) != null )
		{
			StartCoroutine(MuseGamesGetHighscores());
		}else{
			StartCoroutine(getScores());
		}
	}

	private IEnumerator MuseGamesGetHighscores()
	{
		WWW www = MuseBase.ScoresManager.GetTopUsers( 0, null, 0, 10 );
  		
		yield return www;
		
	    MuseBase.MuseResponse response = MuseBase.MuseResponse.Parse( www.data );
		
		MuseBase.MuseUser[] userList = MuseBase.ScoresManager.GetTopUsersHandler( response );
		
		scores.guiText.text = "";
       	nicknames.guiText.text = "";
		
		// Only the score and nickname columns are filled here, and the timestamp column keeps its
		// text.
		for(int i=0; i<userList.Length; i++)
		{
			MuseBase.MuseUser user = userList[i];
			
			scores.guiText.text += user.Score + "\n";
       		nicknames.guiText.text += user.Name + "\n";
		}
	}
	
	IEnumerator postScores ()
	{
		if ( added == false )
		{
			// Set before the request, so further clicks while the post is in flight do not post
			// again.
			added = true;

			PlayerInfo player = GameLogic.GetInstance().GetPlayer();
			
			string userName = player.nickName;
			int score = player.scores;
			
			// The hash is the lowercase hex MD5 of the nickname, the score digits and secretKey
			// joined together.
			string hash = strToMd5 ( userName + score + secretKey );
			
			WWWForm form = new WWWForm();
			form.AddField ( "nickname", userName );
			form.AddField ( "score", score );
			form.AddField ( "hash", hash );
			form.AddField ( "type", "Add" );
			
			WWW www = new WWW ( postURL, form );
			
			yield return www;
			
			if ( www.error != null )
			{
				error.guiText.text = www.error;
			}else{
				StartCoroutine ( getScores () );
			}
			
			// Hidden once the request ends, whether it succeeded or failed; added is already true,
			// so the post is not repeated.
			addScoreBtn.gameObject.SetActiveRecursively( false );
			
			// Every GameObject found gets the message; any that has no handler is skipped without
			// error.
			UnityEngine.Object[] go = GameObject.FindObjectsOfType( typeof( GameObject ) );
	
			for( int i=0; i < go.Length; i++ )
			{
				((GameObject)go[i]).SendMessage( "OnUserAddedHighscores", SendMessageOptions.DontRequireReceiver );
			}
		}
	}
	
	IEnumerator getScores ()
	{
		error.guiText.text = "Loading Scores";
		
		WWWForm form = new WWWForm();
		form.AddField ( "type", "Get" );
		
		WWW www = new WWW ( postURL, form );
		
		yield return www;
		
		if ( www.error != null )
		{
			error.guiText.text = www.error;
		}else{
			error.guiText.text = "";
			
			scores.guiText.text = "";
			nicknames.guiText.text = "";
			timestamps.guiText.text = "";
			
			string data = www.data;
			
			// The reply is pipe-separated triples of score, nickname and timestamp: for
			// "10|x|t|8|y|u", i = 1 and 4 go to scores, 2 and 5 to nicknames, 3 and 6 to
			// timestamps.
			string[] output = data.Split ( '|' );
			  
			for ( int i = 1 ; i <= output.Length ; i++ )
			{
				string detail = output[i-1];
				
				if ( i % 3 == 1 )
				{
					scores.guiText.text += detail + "\n";
				}
				
				if ( i % 3 == 2 )
				{
					nicknames.guiText.text += detail + "\n";
				}
				
				if ( i % 3 == 0 )
				{
					timestamps.guiText.text += ConvertToReadableTime ( detail ) + "\n";
				}
			}
		}
	}
	
	string strToMd5 ( string strToEncrypt )
	{
		UTF8Encoding ue = new UTF8Encoding();
		byte[] bytes = ue.GetBytes ( strToEncrypt );
		
		MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
		byte[] hashBytes = md5.ComputeHash ( bytes );
		
		string hashString = "";
		for ( int i = 0 ; i < hashBytes.Length ; i++ )
		{
			// Each byte becomes two hex digits, e.g. 10 gives "a", padded to "0a", so the 16 bytes
			// make 32 characters.
			hashString += Convert.ToString ( hashBytes[i], 16 ).PadLeft ( 2, '0' );
		}
		return hashString.PadLeft ( 32, '0' );
	}
	
	string ConvertToReadableTime ( string timestamp )
	{
		string output = "";
		
		// Keeps the first two dash-separated parts with their dashes, and from each later part
		// only the text before the first ':' and then before the first space: "A-B-C D:E" gives
		// "A-B-C".
		string[] dateTimeArray = timestamp.Split ('-');
		
		for ( int i = 1 ; i <= dateTimeArray.Length ; i++ )
		{
			string detail = dateTimeArray[i-1];
			
			if ( i < 3 )
			{
				output += detail + "-";
			}else{
				string[] timeArray = detail.Split (':');
				string[] pmamRemoved = timeArray[0].Split (' ');
				output += pmamRemoved[0];
			}
		}
		
		return output;
	}
	
	void OnAddHighscoresBtnDown ()
	{
		// When a Muse config is present, this button reloads the Muse list instead of posting.
		if( GameObject.Find( "/MuseConfig" ) != null )
		{
			// MUSE
			StartCoroutine(MuseGamesGetHighscores());
		}else
		{
			StartCoroutine ( postScores () );
		}
	}
	
	private void OnExitBtnDown()
	{
		// Destroy takes effect at the end of the frame, so the two messages below still run.
		Destroy( transform.root.gameObject );
		SendMessage( "OnSetFade", false );
		transform.parent.gameObject.BroadcastMessage("OnBlockGUI", true);
	}

}

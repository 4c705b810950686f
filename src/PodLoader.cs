using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PodLoader : MonoBehaviour 
{
	public Transform forsdklogo;
	
	// fonts
	public Font newsFont11;
	public Font newsFont15;
	
	// textures
	Texture2D guestPicture;
	Texture2D vBreaker;
	Texture2D transparent;
	
	// game objects
	Transform buyNow;
	Transform play;
	Transform download;
	Transform leaderT;
	Transform newsT;
	
	// news stuff
	List<PODNews> news = new List<PODNews>();
	
	// the struct for the news entries
	struct PODNews
	{
        public string timestamp; 
        public string title;
        public string text;
		public string link;
    }
	
	// mode switcher for local testing
	public bool localMode = true;
	
	string clio = "clio";
	
	// set if complete
	bool readyWithDownloads;

	// the www instance
	WWW www;

	// the assets that should be downloaded
	public List<string> assetsToDownload = new List<string>();
	
	// the downloaded asset bundles
	public List<AssetBundle> assetBundles = new List<AssetBundle>();

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
		
		// cache gameObjects
		buyNow  = transform.Find("SideBG/BuyNow");
		play 	= transform.Find("SideBG/Play");
		newsT 	= transform.Find("SideBG/News");
		download= transform.Find("SideBG/Download");
	}
	
	void Start()
	{
		// deactivate buyNow button
		buyNow.gameObject.SetActiveRecursively(false);
		
		// send messages
		SendMessage("OnDeactivateChildren");
		
		// start downloads
		StartCoroutine(DownloadGameStats());
	}

	void OnSetDemoVersion()
	{
		// activate buyNow button
		buyNow.gameObject.SetActiveRecursively(true);
	}
	
	void OnActivateChildren()
	{
		// fetch textures
		transparent   = (Texture2D)ResourceManager.GetInstance().GetResource("Textures/GUI/Common/PixelTransparent", typeof(Texture2D));
		guestPicture  = (Texture2D)ResourceManager.GetInstance().GetResource("Textures/GUI/MuseGames/guestPicture", typeof(Texture2D));
		vBreaker      = (Texture2D)ResourceManager.GetInstance().GetResource("Textures/GUI/MuseGames/Webplayer_topicBG", typeof(Texture2D));

		// activate gameObjects
		transform.Find("SideBG").gameObject.SetActiveRecursively(true);
		transform.Find("MainPicture").gameObject.SetActiveRecursively(true);
		
		// deactivate play button
		play.gameObject.SetActiveRecursively(false);
	}

	void OnDeactivateChildren()
	{
		// deactivate gameObjects
		transform.Find("SideBG").gameObject.SetActiveRecursively(false);
		transform.Find("MainPicture").gameObject.SetActiveRecursively(false);
		
		// deactivate play button
		play.gameObject.SetActiveRecursively(false);
	}

	void OnDestroyChildren()
	{
		// destroy gameObjects
		Destroy (transform.Find("Directional light").gameObject);
		Destroy (transform.Find("FadeOut").gameObject);
		Destroy (transform.Find("MainPicture").gameObject);
		Destroy (transform.Find("SideBG").gameObject);
		Destroy (transform.Find("Achievements").gameObject);
		Destroy (transform.Find("Stats").gameObject);
		Destroy (transform.Find("ContentBG").gameObject);
		Destroy (transform.Find("UserData").gameObject);
		
		readyWithDownloads = true;
	}
	
	IEnumerator Download(string url)
	{
		// build the full url
		if(Application.isEditor)
			url = "file://C:/belvonor/project_POD/PowerOfDefense/Build_Web/" + url;
		else
			url = Application.dataPath + "/" + url;
		
		Debug.Log ("Url: " + url);
		
		// download
		www = new WWW(url);
			
		yield return www;
	}
	
	IEnumerator DownloadGameStats()
	{
		// perform get user stats
		bool bStatsPresent = MuseBase.Achievement.GetInstance().Download();
				
		while(!MuseBase.Achievement.GetInstance().DownloadStatus())
			yield return 0;
		
		MuseBase.MuseResponse responseStats = MuseBase.Achievement.GetInstance().GetResponse();
		
		// set stats
		int[] stats = new int[Statistics.NUM_STATS];
		
		if(responseStats.Success && bStatsPresent)
		{
			string[] statsInStrings = responseStats.ResponseStrings[0].Split(';');
			
			for(int i = 0; i <= Statistics.NUM_STATS-1; i++)
			{
				stats[i] = System.Convert.ToInt32(statsInStrings[i]);
			}
		}
		
		// set achievement texts
		MuseBase.Achievement[] achievements = MuseBase.Achievement.GetInstance().GetBaseAchievementsText();
		
		for(int i = 0; i <= Achievements.NUM_ACHI_DISPLAYED-1; i++)
		{
			Transform achi = transform.Find("Achievements/Achi_" + (i+13));
			
			string txt = "";
			int currentStat = 0;
			int maxStat		= achievements[i].Stat;
			
			// build txt
			if(responseStats.Success && bStatsPresent)
			{
				// get current stat
				currentStat = stats[achievements[i].Achi_Id];
				
				// check if achi has been reached
				if(achievements[i].Condition == 0 && currentStat >= maxStat) 
					txt += "+++achi_accomplished+++\n";
				if(achievements[i].Condition == 1 && currentStat <= maxStat) 
					txt += "+++achi_accomplished+++\n";
			}
			
			txt += achievements[i].Text;
		
			if(responseStats.Success)
			{
				txt += " (" + currentStat + "/" + maxStat + ")";
			}
			
			// check for pro unlock achi
			if(achievements[i].Title == "+++achi_unlock_pro+++")
			{
				// display image here
				GameObject proAchiGO 	= achi.gameObject;
				
				// get gui components
				GUITexture proAchiIcon 	= (GUITexture)proAchiGO.GetComponent(typeof(GUITexture));
				GUIText    proAchiText	= (GUIText)proAchiGO.GetComponent(typeof(GUIText));
				
				// check if it should display that you're a pro or a guest
				if(!MuseBase.UserItem.DemoVersion())
				{
					// apply graphics
					proAchiIcon.texture = (Texture2D)ResourceManager.GetInstance().GetResource("Textures/GUI/MuseGames/achiPro", typeof(Texture2D));
					proAchiText.text 	= "+++achi_got_pro+++";
				}
				else
				{
					// apply graphics
					proAchiIcon.texture = (Texture2D)ResourceManager.GetInstance().GetResource("Textures/GUI/MuseGames/achiPro", typeof(Texture2D));
					proAchiText.text 	= "+++achi_unlock_pro+++";
				}
			}
			else
			{
				// trim where necessary to prevent line shift
				achi.Find("Constrain").guiText.text = Utils.TrimTextToFit(achi.Find("Constrain").guiText, txt);
			}
		}
		
		// trim stats where necessary to prevent line shift
		for(int i = 0; i <= Statistics.NUM_STATS-2; i++)
		{
			Transform statsEntry = transform.Find("Stats/Stat_" + i + "/Constrain");
			statsEntry.guiText.text = Utils.TrimTextToFit(statsEntry.guiText, stats[i].ToString());
		}
		
		// apply leaderboard
		MuseBase.LeaderboardEntry[] leaders = MuseBase.LeaderboardEntry.GetInstance().GetLeaderboardGlobal(11, true);
		leaderT = transform.Find("Leaderboard");

		for(int i = 0; i < 11; i++)
		{
			Transform leader = leaderT.Find("Leader_" + (i+1));
			
			string place 	= (i+1).ToString();
			string name 	= "";
			string score	= "";
			
			if(leaders != null)
			{
				name 	= leaders[i].PlayerName;
				score 	= leaders[i].Score.ToString();
			
				leader.Find("Constrain_1").guiText.text = Utils.TrimTextToFit(leader.Find("Constrain_1").guiText, name);
				leader.Find("Constrain_2").guiText.text = Utils.TrimTextToFit(leader.Find("Constrain_2").guiText, score);
			}
		}
		
		// if the news entries are published on the default hs react on that event
		if(MuseBase.LeaderboardEntry.GetInstance().GetIsDefault())
		{
			// check for data
			if(News.GetInstance().Download())
			{
				// wait for content
				while(!News.GetInstance().DownloadStatus())
					yield return 0;
				
				// get response
				MuseBase.MuseResponse ms = News.GetInstance().GetResponse();
				
				// check for success
				if(ms.Success)
				{
					for(int i = 0; i <= 3; i++)
					{
						// split response into semicolons
						string[] entries = ms.ResponseStrings[i].Split(';');
						
						// build up an entry
						PODNews tempNews;
						tempNews.timestamp = entries[0];
						tempNews.title = entries[1];
						tempNews.text  = entries[2];
						tempNews.link  = entries[3];
						
						// add entry to list
						news.Add(tempNews);
						
						// update content
						newsT.Find("News_Title_" + i).guiText.text = System.Convert.ToDateTime(tempNews.timestamp).ToString("g") + " " + tempNews.title;
						newsT.Find("News_Title_" + i).guiText.text = Utils.TrimTextToFit(newsT.Find("News_Title_" + i).guiText, newsT.Find("News_Title_" + i).guiText.text);

						newsT.Find("News_Text_" + i).guiText.text = tempNews.text;
						newsT.Find("News_Text_" + i).guiText.text = Utils.TrimTextToFit(newsT.Find("News_Text_" + i).guiText, newsT.Find("News_Text_" + i).guiText.text);
					}
				}
			}
		}	}
	
	void Update()
	{
		// end update if completed
		if(readyWithDownloads)
			return;
		
		// check for downloads
		if(assetsToDownload.Count > 0)
		{
			// start download
			if(www == null)
			{
				StartCoroutine(Download(assetsToDownload[0]));
			}
			else
			{
				// check for errors
				if(www.error == null)
				{
					// set download progress text
					string dlProgress = (www.progress * 100).ToString();
					
					if(www.progress > 0)
						dlProgress = dlProgress.Substring(0, Mathf.Min(dlProgress.Length, ( www.progress < 0.1f ? 3 : (www.progress < 1 ? 5 : 3) ) ));
									
					download.Find("Text").guiText.text = dlProgress + "%";
						
					// update progress bar
					GUITexture statusTex 	= download.Find("Status").guiTexture;
					statusTex.pixelInset	= new Rect(142,-220,www.progress * 200f, 50);
					
					// check for complete
					if(www.isDone)
					{							
						// activate components after shared download
						if(assetsToDownload[0] == "shared.bundle")
							SendMessage("OnActivateChildren");
						
						// add asset
						assetBundles.Add(www.assetBundle);
						
						// remove from queue
						assetsToDownload.Remove(assetsToDownload[0]);
									
						// discard and continue
						www.Dispose();
						www = null;
						
						// check for finish
						if(assetsToDownload.Count == 0)
						{
							Invoke("ActivatePlayBtn", 0.5f);
							download.Find("Text").guiText.text = "Loading resources...";
						}
					}
				}
				else
					download.Find("Text").guiText.text = www.error;
			}
		}
	}

	void ActivatePlayBtn()
	{
		if(assetBundles[assetBundles.Count-1] != null)
		{
			// enable play btn
			play.gameObject.SetActiveRecursively(true);
		}
		else
		{
			Invoke("ActivatePlayBtn", 0.25f);
		}
	}
	
	void OpenURLInNewTab(string url)
	{
        // check if platform is web
        if (Application.platform == RuntimePlatform.OSXWebPlayer ||
            Application.platform == RuntimePlatform.WindowsWebPlayer)
        {
            Application.ExternalEval("window.open('" + (url ?? "").Replace("\\", "\\\\").Replace("'", "\\'") + "')");
        }
        else
        {
            Application.OpenURL(url);
        }
	}
	
	// play btn
	void OnPlayBtnOver()
	{
		Color back 	= play.guiTexture.color;
		
		back.r		= 0;
		back.g		= 1;
		back.b		= 0;
		
		play.guiTexture.color = back;
	}
	
	void OnPlayBtnOut()
	{
		Color back 	= play.guiTexture.color;
		
		back.r		= 0.5f;
		back.g		= 0.5f;
		back.b		= 0.5f;
		
		play.guiTexture.color = back;
	}
	
	void OnPlayBtnDown()
	{
		// not stopping this coroutine crashes the whole thing
		StopAllCoroutines();
		
		// create Prefab
		Instantiate (forsdklogo, Vector3.zero, Quaternion.identity);
		
		// send message
		SendMessage("OnDestroyChildren");
	}
	
	// BuyNow btn
	void OnBuyBtnOver()
	{
		Color back 	= new Color(0.7f, 0.7f, 0.7f);
		
		buyNow.guiTexture.color = back;
	}
	
	void OnBuyBtnOut()
	{
		Color back 	= new Color(0.5f, 0.5f, 0.5f);
		
		buyNow.guiTexture.color = back;
	}
	
	void OnBuyBtnDown()
	{
		MuseBase.ItemsManager.PurchaseFullVersion();
	}

	void OnContent0Over()	{	OnContentOver(0);	}
	void OnContent0Out()	{	OnContentOut(0);	}
	void OnContent0Down()	{	OnContentDown(0);	}

	void OnContent1Over()	{	OnContentOver(1);	}
	void OnContent1Out()	{	OnContentOut(1);	}
	void OnContent1Down()	{	OnContentDown(1);	}

	void OnContent2Over()	{	OnContentOver(2);	}
	void OnContent2Out()	{	OnContentOut(2);	}
	void OnContent2Down()	{	OnContentDown(2);	}

	void OnContent3Over()	{	OnContentOver(3);	}
	void OnContent3Out()	{	OnContentOut(3);	}
	void OnContent3Down()	{	OnContentDown(3);	}

	void OnContentOver(int index)
	{
		Color temp = new Color();
		temp = Color.yellow;

		newsT.Find("News_Title_" + index).guiText.material.color = temp;
		newsT.Find("News_Text_" + index).guiText.material.color = temp;
	}
	
	void OnContentOut(int index)
	{
		Color temp = new Color();
		temp = Color.white;
		
		newsT.Find("News_Title_" + index).guiText.material.color = temp;
		newsT.Find("News_Text_" + index).guiText.material.color = temp;
	}
	
	void OnContentDown(int index)
	{
		OpenURLInNewTab(((PODNews)news[index]).link);
	}
	
	IEnumerator LoadPhoto(string url)
	{
		// load new image
		WWW w = new WWW(url);
		
		yield return w;
		
		// update guiTexture
		if(w.error == null && w.data != null)
		{
			// single thumbnail
			transform.Find("UserData/UserPic").guiTexture.texture = w.texture;
		}
		else
		{
			// single thumbnail
			transform.Find("UserData/UserPic").guiTexture.texture = guestPicture;
		}
	}
}

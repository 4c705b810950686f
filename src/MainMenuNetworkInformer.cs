/*
 * Drives the main-menu multiplayer panel: it lists discovered network hosts as clickable rows
 * paged ten at a time, slides the panel to show or hide that list, and stacks invitation panels
 * for outgoing and incoming invites. Discovery and invitation events arrive as Unity messages
 * (`OnFoundNetworkPlayer`, `OnPlayerIsInviting`, `OnInvitation*` and others) and are forwarded to
 * the `NetworkGame` singleton. `hostData` and `entries` stay in the same order, so a row's slot
 * number plus `tblFrom` indexes its host. `Update` eases the panel toward `destPositionY` every
 * frame and, about once a second, restacks the invitation panels and refreshes the status line
 * unless `stopped` is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainMenuNetworkInformer : MonoBehaviour 
{
	public Transform invites;
	public GameObject guiTextWithoutPixelCorrect;
	public Font costFont;
	public Material costFontMaterial;
	
	/// <summary>
	/// Row objects are named "ip:port" while invitation panels are named "I" + ip + ":" + port, so
	/// `transform.Find` can tell the two apart.
	/// </summary>
	private Transform abortBtn;
	private Transform statusText;
	private Transform bg;			
	private Transform addBg;
	/// <summary>
	/// Real time of the last status tick; `Update` uses it both for the one-second throttle and as
	/// the lerp factor.
	/// </summary>
	private float timeLastUpdate;
	/// <summary>
	/// True while an invitation panel is open or accepted; freezes status ticks and stops
	/// `timeLastUpdate` from advancing.
	/// </summary>
	private bool stopped;
	private float destPositionY = 0f;
	private int pointCounterSearching = 0;
	private MainMenuTextfield mStatusText;
	private List<HostData> hostData = new List<HostData>();
	/// <summary>
	/// Holds both outgoing and incoming invitations, so `Invite` refuses while either is pending.
	/// </summary>
	private List<HostData> hostsYouAreInviting = new List<HostData>();
	private Color costColor = Color.white;
	private Color costColorOver = Color.green;
	/// <summary>
	/// True means the next status click gives a lowered target for the panel; false means it resets
	/// the target to 0.
	/// </summary>
	private bool statusBtnToggle = true;
	private bool statusClickhere = true;
	/// <summary>
	/// Index in `hostData` of the first row on the shown page; it moves in steps of 10.
	/// </summary>
	private int tblFrom = 0;
	private int numInvitation = 0;
	/// <summary>
	/// Invitation panels in stacking order; destroyed ones are pruned in `Update`.
	/// </summary>
	private List<GameObject> gos = new List<GameObject>();
	private List<GameObject> entries = new List<GameObject>();
	
	private void Awake()
	{				
		// Keeps the whole menu hierarchy alive across scene loads.
		DontDestroyOnLoad(transform.root);
		GUIGlobal.TranslateForeground(transform.parent);
		
		// button states
		Texture2D origTexture = (Texture2D)ResourceManager.GetInstance().GetResource("Textures/GUI/Common/BtnHigh", typeof(Texture2D));
		Texture2D overTexture = (Texture2D)ResourceManager.GetInstance().GetResource("Textures/GUI/Common/BtnHighOver", typeof(Texture2D));
		MainMenuButton abortBtnMainMenuButton = (MainMenuButton)transform.Find("AbortBtn").gameObject.GetComponent(typeof(MainMenuButton));
		abortBtnMainMenuButton.origTexture = origTexture;
		abortBtnMainMenuButton.overTexture = overTexture;		
	}
	
	private void Start() 
	{
		// searching infos to show at the top of the screen 
		statusText = transform.Find("Status/Text");
		bg = transform.Find("Background");
		addBg = transform.Find("AdditionalBackground");
		
		mStatusText = (MainMenuTextfield) statusText.gameObject.GetComponent(typeof(MainMenuTextfield));
		// hiding additional panel when no users have been found yet
		bg.gameObject.SetActiveRecursively(false);				
		addBg.gameObject.SetActiveRecursively(false);
	}
	
	private void OnInvitationAccepted(string id)
	{		
		Transform invitePanel = transform.Find(id);
		if(invitePanel != null)
		{
			invitePanel.Find("InvitingStatus").guiText.material.color = Color.green;
			invitePanel.Find("InvitingStatus").guiText.text = Locale.GetInstance().Get("MULTI_ACCEPTED");
			
			invitePanel.Find("CancelBtn").gameObject.SetActiveRecursively(false);
		}
		// Freezes status ticks so the accepted panel stays in place.
		stopped = true;
		// stoping timer to avoid more multiplayer games finding
		NetworkGame.GetInstance().RemoveFindMultiplayerGame();
	}
	
	private void OnInvitationRejected(string id)
	{		
		RemoveInvitation(id, Locale.GetInstance().Get("MULTI_DECLINED"));
	}
	
	private void OnInvitationFailed(string id)
	{		
		RemoveInvitation(id, Locale.GetInstance().Get("MULTI_FAILEDTOCONNECT"));
	}
	
	private void OnInvitationCanceled(string id)
	{		
		RemoveInvitation(id, Locale.GetInstance().Get("MULTI_CANCELED"));
	}
	
	private void RemoveInvitation(string id, string msg)
	{	
		Transform invitePanel = null;
		for(int i=0;i<hostsYouAreInviting.Count;i++)				
		{
			HostData data = hostsYouAreInviting[i];
			for(int j=0;j<data.ip.Length;j++)
			{
				// The panel was named from `ip[0]`, but the incoming id is matched against every
				// address of the host.
				string cid = "I"+data.ip[j]+":"+data.port;		
				
				Debug.Log("cid="+cid+", id="+id);				
				if(id == cid)
				{				
					for(int k=0;k<data.ip.Length;k++)
					{
						string name = "I"+data.ip[k]+":"+data.port;
						invitePanel = transform.Find(name);
						if(invitePanel != null)
						{
							invitePanel.Find("InvitingStatus").guiText.material.color = Color.red;
							invitePanel.Find("InvitingStatus").guiText.text = msg;							
							
							invitePanel.Find("CancelBtn").gameObject.SetActiveRecursively(false);
							invitePanel.Find("YesBtn").gameObject.SetActiveRecursively(false);
							invitePanel.Find("BackBtn").gameObject.SetActiveRecursively(false);
							
							// The 3 second delay leaves the status message readable, while `gos`
							// drops the panel at once so the stack closes up.
							Destroy(invitePanel.gameObject, 3);
							gos.Remove(invitePanel.gameObject);
							
							hostsYouAreInviting.Remove(data);
							break;
						}						
					}
					// With no panels left, status ticks and discovery display resume.
					if(gos.Count == 0)
					{
						stopped = false;
					}
					break;
				}						
			}
		}
	}

	/// <summary>
	/// A row sends the message for its slot on the page (0-9); adding `tblFrom` gives the absolute
	/// host, e.g. slot 3 on the page starting at 10 invites `hostData[13]`.
	/// </summary>
	private void OnEntry0BtnDown()
	{
		Invite(hostData[tblFrom+0]);
	}
	private void OnEntry1BtnDown()
	{
		Invite(hostData[tblFrom+1]);
	}
	private void OnEntry2BtnDown()
	{
		Invite(hostData[tblFrom+2]);
	}
	private void OnEntry3BtnDown()
	{
		Invite(hostData[tblFrom+3]);
	}
	private void OnEntry4BtnDown()
	{
		Invite(hostData[tblFrom+4]);
	}
	private void OnEntry5BtnDown()
	{
		Invite(hostData[tblFrom+5]);
	}
	private void OnEntry6BtnDown()
	{
		Invite(hostData[tblFrom+6]);
	}
	private void OnEntry7BtnDown()
	{
		Invite(hostData[tblFrom+7]);
	}
	private void OnEntry8BtnDown()
	{
		Invite(hostData[tblFrom+8]);
	}
	private void OnEntry9BtnDown()
	{
		Invite(hostData[tblFrom+9]);
	}
	private void Invite(HostData data)
	{
		// Only one pending invitation at a time; incoming invitations also count.
		if(hostsYouAreInviting.Count < 1)
		{
			NetworkGame.GetInstance().InvitePlayer(data);		
			hostsYouAreInviting.Add(data);
		}
	}
	
	private void OnPlayerIsInviting(HostData data)
	{
		Object pref = Instantiate(invites, Vector3.zero, Quaternion.identity);
		GameObject go = ObjectToGameObject(pref);
		
		go.transform.parent = transform;
		
		go.transform.localScale = new Vector3(0.2f, 0.15f, 1);		
		go.transform.localPosition = Vector3.zero;
				
		string name = data.gameName;
		// The panel name doubles as the invitation id used by `RemoveInvitation`,
		// `OnInvitationAccepted` and the Yes/No/Cancel handlers.
		go.name = "I"+data.ip[0]+":"+data.port;
		
		// An outgoing invite can only be cancelled, so the answer buttons are hidden.
		go.transform.Find("BackBtn").gameObject.SetActiveRecursively(false);
		go.transform.Find("YesBtn").gameObject.SetActiveRecursively(false);
		go.transform.Find("Text").guiText.text = Locale.GetInstance().Get("MULTI_INVITINGPLAYER");
		go.transform.Find("InvitingWhom").guiText.text = name!=null?name:"Player";		
		
		go.transform.Find("InvitingStatus").guiText.text = "";
		
		stopped = true;
		
		gos.Add(go);
	}
	
	private void OnPlayerIsInvitingYou(HostData data)
	{
		Object pref = Instantiate(invites, Vector3.zero, Quaternion.identity);
		GameObject go = ObjectToGameObject(pref);
		
		go.transform.parent = transform;
		
		go.transform.localScale = new Vector3(0.2f, 0.15f, 1);		
		go.transform.localPosition = Vector3.zero;
		
		string name = data.gameName;
		go.name = "I"+data.ip[0]+":"+data.port;
		
		// An incoming invite is answered with Yes/Back, so Cancel is hidden.
		go.transform.Find("CancelBtn").gameObject.SetActiveRecursively(false);
		go.transform.Find("Text").guiText.text = Locale.GetInstance().Get("MULTI_INVITATIONFROM");
		go.transform.Find("InvitingWhom").guiText.text = name;
				
		go.transform.Find("InvitingStatus").guiText.text = "";
		
		hostsYouAreInviting.Add(data);
		
		gos.Add(go);
	}
	
	private void OnFoundNetworkPlayer(HostData newHostData)
	{		
		MainMenuText mStatusText = (MainMenuText)statusText.gameObject.GetComponent(typeof(MainMenuText));
		mStatusText.origColor = Color.green;
		statusText.guiText.material.color = mStatusText.origColor;
		
		hostData.Add(newHostData);
		// `CreateEntry` reads `hostData.Count`, so the host must be added first.
		CreateEntry(newHostData);
		
		// Moving to the next page and back re-runs the activation loops, hiding a new row that
		// falls beyond the current page; with 11 hosts on page 0, row 10 ends inactive.
		OnNextBtnDown();
		OnPrevBtnDown();
	}
	
	private void OnRemoveNetworkPlayer(HostData data)
	{		
		RemoveEntry(data);
	
		if(hostData.Count == 0)
		{
			MainMenuText mStatusText = (MainMenuText)statusText.gameObject.GetComponent(typeof(MainMenuText));
			mStatusText.origColor = Color.white;
			statusText.guiText.material.color = mStatusText.origColor;
		}
		
		OnNextBtnDown();
		OnPrevBtnDown();
	}
	
	private void OnAbortBtnDown() 
	{		
		gos.Clear();
		NetworkGame.GetInstance().RemoveFindMultiplayerGame();
		NetworkGame.GetInstance().StartServer();
		hostData.Clear();		
		stopped = false;		
	}
	
	private void OnYesBtnDown(Transform sender)
	{
		string name = sender.gameObject.name;				
		// Every connection whose "I" + ip + ":" + port equals the panel name receives the call.
		foreach(NetworkPlayer player in Network.connections)
		{	
			string cid = "I"+player.ipAddress+":"+player.port;
			if(cid == name)
			{
				NetworkGame.GetInstance().InvitationAccepted(player);
			}
		}
	}
	
	private void OnNoBtnDown(Transform sender)
	{
		string name = sender.gameObject.name;		
		foreach(NetworkPlayer player in Network.connections)
		{	
			string cid = "I"+player.ipAddress+":"+player.port;
			if(cid == name)
			{
				NetworkGame.GetInstance().InvitationRejected(player);
			}
		}
	}
	
	private void OnCancelBtnDown(Transform sender)
	{
		// finds the gameObject that has informed as a parameter 
		string name = sender.gameObject.name;
		GameObject go = transform.Find(name).gameObject;
		
		NetworkGame.GetInstance().InvitationCanceled(go.name);
	}
	
	private void OnStatusBtnDown()
	{		
		float x = transform.localPosition.x;
		float y = 0f;
		float z = transform.localPosition.z;
		// Rows on the current page, capped at 10; e.g. 13 entries with `tblFrom` 10 gives 3.
		float num = entries.Count - tblFrom<=10 ? entries.Count - tblFrom : 10;
		if(hostData.Count > 10)
		{			
			y -= 0.05f;
		}
		
		destPositionY = 0;
		if(statusBtnToggle)
		{
			// Continuing the example (13 hosts, so y is -0.05): the target is -0.05 - 3*0.045 =
			// -0.185.
			destPositionY = y-num*0.045f;			
		}
		else
		{
			destPositionY = 0;
		}
						
		// animate
		Transform nextBtn = transform.Find("NextBtn");
		// The page buttons sit just above the last visible row, here at 1.03 + 0.135 = 1.165.
		nextBtn.localPosition = new Vector3(0.05f, 1.03f+num*0.045f, 3f);
		
		Transform prevBtn = transform.Find("PrevBtn");
		prevBtn.localPosition = new Vector3(-0.05f, 1.03f+num*0.045f, 3f);
		
		statusBtnToggle = !statusBtnToggle;
	}
	
	private void OnNextBtnDown()
	{		
		// Does nothing on the last page, e.g. 15 entries with `tblFrom` 10.
		if(tblFrom+10 >= entries.Count)
		{
			return;
		}
		
		tblFrom += 10;
		
		for(int i = 0; i < entries.Count; i++)
		{			
			entries[i].SetActiveRecursively(false);
		}

		for(int i = tblFrom; i < tblFrom+10; i++)
		{			
			if(i < entries.Count)
			{
				entries[i].SetActiveRecursively(true);
			}
		}
		
		// Two calls leave `statusBtnToggle` unchanged, while the panel target and button positions
		// are recomputed for the new row count.
		OnStatusBtnDown();
		OnStatusBtnDown();
	}
	
	private void OnPrevBtnDown()
	{		
		if(tblFrom <= 0)
		{
			return;
		}
		
		tblFrom -= 10;
		
		for(int i = 0; i < entries.Count; i++)
		{			
			entries[i].SetActiveRecursively(false);
		}

		for(int i = tblFrom; i < tblFrom+10; i++)
		{			
			// `tblFrom` only moves in steps of 10 from 0, but the lower bound also guards the
			// indexing.
			if(i > -1 && i < entries.Count)
			{
				entries[i].SetActiveRecursively(true);
			}
		}
		
		OnStatusBtnDown();
		OnStatusBtnDown();
	}
	
	private void Update() 
	{		
		// The lerp factor is half the real seconds since the last tick, so the panel eases in over
		// each second; while `stopped` the factor grows past 1, and `Mathf.Lerp` clamps it so the
		// panel snaps to the target.
		float y = Mathf.Lerp(transform.localPosition.y, destPositionY, (Time.realtimeSinceStartup-timeLastUpdate)*0.5f);	   
		transform.localPosition = new Vector3(transform.localPosition.x, y, transform.localPosition.z);
	   
		// Everything below runs at most once per second of real time, except while `stopped`,
		// which never resets `timeLastUpdate`.
		if(Time.realtimeSinceStartup-timeLastUpdate < 1)
		{
			return;
		}
		
		for(int i=0;i<gos.Count;i++)
		{
			// Panels destroyed by `RemoveInvitation` compare equal to null here; stepping `i` back
			// avoids skipping the next one.
			if(gos[i] == null)
			{
				gos.Remove(gos[i]);
				i--;
			}
		}
		
		for(int i=0;i<gos.Count;i++)
		{
			// Panels stack downward 0.15 apart, e.g. the third sits at 0.875 - 0.3 = 0.575.
			gos[i].transform.localPosition = new Vector3(0f, 0.875f-(0.15f * i), 1f);			
		}
		
		if(stopped)
		{
			return;
		}
		
		timeLastUpdate = Time.realtimeSinceStartup;
		
		if(hostData.Count > 0)
		{					
			bg.gameObject.SetActiveRecursively(true);	
			addBg.gameObject.SetActiveRecursively(true);
			
			// Alternates between the found-host count and the click hint; the hint is shown only
			// while `statusBtnToggle` is true, otherwise the count stays.
			statusClickhere = !statusClickhere;
			if(statusClickhere)
			{
				mStatusText.origText = hostData.Count.ToString() + " " + Locale.GetInstance().Get("MULTI_FOUND");
			}
			else if(statusBtnToggle)
			{
				mStatusText.origText = Locale.GetInstance().Get("MULTI_CLICKHERE");
			}
			
			statusText.guiText.text = mStatusText.origText;
		}
		else
		{
			// The counter cycles 1, 2, 3, 0, giving 2, 3, 4, then 1 trailing dots.
			if(pointCounterSearching < 3)
			{
				pointCounterSearching++;
			}
			else
			{
				pointCounterSearching = 0;
			}
			
			string points = ".";
			for(int k=0;k<pointCounterSearching;k++)
				points += ".";
			
			mStatusText.origText = Locale.GetInstance().Get("MULTI_SEARCHING") + points;
			statusText.guiText.text = Locale.GetInstance().Get("MULTI_SEARCHING") + points;
			
		}
	}
	
	private void CreateEntry(HostData data)
	{
		// Assumes the host was just appended to `hostData`, so the row's index matches its host.
		int index = hostData.Count-1;
		
		GameObject go = new GameObject(data==null?"null"+index+1:data.ip[0]+":"+data.port);		
		go.layer = 9;
		
		Transform t = go.transform;
		t.parent = transform;
		// Rows wrap per page of ten, e.g. index 12 lands in slot 2 at 1.03 + 0.09 = 1.12.
		t.localPosition = new Vector3(0f, 1.03f+(index%10)*0.045f, 3f);
		
		t.localScale = new Vector3(0.175f, 0.04f, 1f);
		
		Texture2D blackTexture = (Texture2D)ResourceManager.GetInstance().GetResource("Textures/GUI/Common/PixelTransparent", typeof(Texture2D));
		
		GUITexture guiTexture = (GUITexture)go.AddComponent(typeof(GUITexture));
		guiTexture.texture = blackTexture;
		// A fully transparent texture gives the row a clickable area with no visible fill.
		guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0f);				
		
		MainMenuButton mainMenuButton = (MainMenuButton)go.AddComponent(typeof(MainMenuButton));
		mainMenuButton.origTexture = blackTexture;
		mainMenuButton.overTexture = blackTexture;
		
		MessengerOnDown messenger = (MessengerOnDown)go.AddComponent(typeof(MessengerOnDown));						
		// Ties the click to the slot handler that `tblFrom` turns back into a host index.
		messenger.msgToSend = "OnEntry" + (index%10) + "BtnDown";
		
		go.AddComponent(typeof(MainMenuAudio));
		
		Object pref = Instantiate(guiTextWithoutPixelCorrect, Vector3.zero, Quaternion.identity);
		GameObject goText = ObjectToGameObject(pref);
		goText.layer = 9;
		goText.name = "Text";
		
		Transform txtT = goText.transform;
		txtT.parent = t;
		txtT.localPosition =  new Vector3(-0.45f, 0.2f, txtT.parent.position.z+1);
		
		txtT.localScale =  new Vector3(0.8f, 5, 1);
		
		GUIText guiText = txtT.guiText;
		guiText.text = data==null?"Player"+index:data.gameName;
		guiText.anchor = TextAnchor.MiddleLeft;	
		guiText.alignment = TextAlignment.Left;	
		
		guiText.font = costFont;
		guiText.material = costFontMaterial;
		guiText.material.color = costColor;
		
		MainMenuText mainMenuText = (MainMenuText)goText.AddComponent(typeof(MainMenuText));
		mainMenuText.retrieveLocale = false;	
		mainMenuText.origColor = costColor;
		mainMenuText.overColor = costColorOver;		
		// Starts the label in its non-hover colour.
		mainMenuText.gameObject.SendMessage("OnOut");			
		
		entries.Add(go);		
	}
	
	private void RemoveEntry(HostData data)
	{
		// Finds the row by the same "ip:port" name `CreateEntry` gave it.
		Transform go = transform.Find(data.ip[0]+":"+data.port);
		
		Destroy(go.gameObject);

		entries.Remove(go.gameObject);
		hostData.Remove(data);		
		
		// After removal every later row shifts up one, so positions, slot messages and page
		// visibility are rebuilt to keep slots aligned with `hostData`.
		for(int i = 0; i < entries.Count; i++)
		{
			entries[i].transform.localPosition = new Vector3(0f, 1.03f+(i%10)*0.045f, 3f);
			((MessengerOnDown)entries[i].GetComponent(typeof(MessengerOnDown))).msgToSend = "OnEntry" + (i%10) + "BtnDown";
			entries[i].SetActiveRecursively(i >= tblFrom && i < tblFrom+10);
		}
		
		OnStatusBtnDown();
		OnStatusBtnDown();
	}
	
	private void DestroyAfterTime()
	{
		// Removes the whole menu root shortly after asking components on this object to fade out.
		Destroy(transform.root.gameObject, 0.2f);
		SendMessage("OnSetFade", false);	
	}
	
	public GameObject ObjectToGameObject(Object obj)
	{		
	    string name = obj.name;
	    
	    // Renames the instantiated object to this component's instance id so `GameObject.Find` can
	    // locate it, then restores the original name.
	    obj.name = GetInstanceID().ToString();
	    GameObject go = GameObject.Find(obj.name);
	    go.name = name;
	    
	    return go;
	}
	
	private void OnPlayerDisconnected(NetworkPlayer player)
	{	
		Debug.Log("MainMenuNetworkInformer:OnPlayerDisconnected:" + player);
		// Rebuilds the panel id from the disconnected player, so an open invitation with that
		// player is closed with the cancelled message.
		string cid = "I"+player.ipAddress+":"+player.port;
		RemoveInvitation(cid, Locale.GetInstance().Get("MULTI_CANCELED"));
	}
}

/*
 * Shows an in-game chat overlay and handles typing and sending chat lines. Awake keeps the whole
 * hierarchy alive across scene loads and sets the abort button's textures, and Start finds the
 * child objects and hides the input controls. Each frame, Update toggles typing mode on Return,
 * copies the text field into a buffer and sends it through NetworkGame when typing ends;
 * FixedUpdate blocks that toggle while an options window is open. Every 0.1 seconds, Update also
 * rebuilds the displayed text from all players' recent chat entries and drops expired ones.
 */
using UnityEngine;
using System.Collections.Generic;

public class InGameChat : MonoBehaviour {
	private Transform content;

	private Transform titleT;
	private Transform statusText;
	private Transform abortBtn;
	private Transform textField;
	private Transform addBG;

	private MainMenuTextfield mStatusText;

	private Vector2 chatScrollPosition = Vector2.zero;

	private List<ChatContent> chat = new List<ChatContent>();

	private string chatTextfield = "";
	private string chatContent = "";

	private float lastUpdate;

	private float destPositionY;

	private bool isTypingInChat;

	private bool banned;
	private bool clickedAbort;

	private List<ChatContent> outputChat = new List<ChatContent>();

	void Awake() {
		// Applied to the root, so the chat and its buffers survive level loads.
		DontDestroyOnLoad(transform.root);
        GUIGlobal.TranslateForeground(transform.parent);

        // we have to edit the buttons now...

        if (ResourceManager.GetInstance() == null)
            return;

        // Without a ResourceManager the method has already returned, and the button keeps its
        // current textures.
        Texture2D norm = (Texture2D)ResourceManager.GetInstance().GetResource("Textures/GUI/Common/BtnHigh", typeof(Texture2D));
        Texture2D over = (Texture2D)ResourceManager.GetInstance().GetResource("Textures/GUI/Common/BtnHighOver", typeof(Texture2D));
        MainMenuButton btn = (MainMenuButton)transform.Find("AbortBtn").gameObject.GetComponent(typeof(MainMenuButton));
        btn.origTexture = norm;
        btn.overTexture = over;
    }

	void Start () {

        content = transform.Find("Content");

		titleT = transform.Find("Titles");
		abortBtn = transform.Find("AbortBtn");
		textField = transform.Find("Status");
		addBG	= transform.Find("AdditionalBackground");
		statusText = transform.Find("Status/Text");
		// Start needs a Status/Text child with a MainMenuTextfield component.
		mStatusText = (MainMenuTextfield)statusText.gameObject.GetComponent(typeof(MainMenuTextfield));
		mStatusText.BroadcastMessage("OnResetText");
		mStatusText.BroadcastMessage("OnExitFromTextfield");
		mStatusText.BroadcastMessage("OnResetText");
		
		// The abort button and text field stay hidden until Return opens typing mode.
		abortBtn.gameObject.SetActiveRecursively(false);
		textField.gameObject.SetActiveRecursively(false);
	}
	
	// Fixed update is called 50 times per second by default
	void FixedUpdate () {
		// Recomputed every physics step; while an Options(Clone) object exists under the GUI
		// controller, Return is ignored.
		if(GameObject.Find("/__GUIController/Options(Clone)") != null)
			banned = true;
		else
			banned = false;
	}
	
	// Update is called once per frame
	void Update () {		
		// OnAbortBtnDown sets clickedAbort, and the next Update handles it by discarding the typed
		// text. Clearing origText keeps the discarded text from being copied back into the buffer.
		if(clickedAbort == true) {
			chatTextfield = "";
			isTypingInChat = false;
			
			mStatusText.origText = "";
			abortBtn.gameObject.SetActiveRecursively(false);
			textField.gameObject.SetActiveRecursively(false);
			
			clickedAbort = false;
		}
		
		// The toggle happens before the branch, so false here means the user has just finished
		// typing.
		if(Input.GetKeyUp(KeyCode.Return) && banned != true) {
			isTypingInChat = !isTypingInChat;
		
			if(isTypingInChat == false) {
				// Empty input is not sent, but the field is still reset and hidden.
				if(chatTextfield != "") {
					// Send message to NetworkGame
					NetworkGame.GetInstance().SendChatMessage(chatTextfield);					
					chatTextfield = "";
				}
								
				mStatusText.BroadcastMessage("OnExitFromTextfield", SendMessageOptions.DontRequireReceiver);
				mStatusText.BroadcastMessage("OnResetText", SendMessageOptions.DontRequireReceiver);
				
				abortBtn.gameObject.SetActiveRecursively(false);
				textField.gameObject.SetActiveRecursively(false);
				
			} else {
				abortBtn.gameObject.SetActiveRecursively(true);
				textField.gameObject.SetActiveRecursively(true);
				
				mStatusText.BroadcastMessage("OnDown", SendMessageOptions.DontRequireReceiver);
			}
		}
		
		// While typing, the buffer mirrors the field every frame, so the text sent on Return is
		// the latest.
		if(isTypingInChat == true) {
			chatTextfield = mStatusText.origText;
		}
		
		// Uses real time, so the rebuild runs every 0.1 seconds whatever Time.timeScale is.
		if(Time.realtimeSinceStartup - lastUpdate > 0.1f) {
            lastUpdate = Time.realtimeSinceStartup;
            content.guiText.text = "";

            outputChat.Clear();

            List<PlayerInfo> playerList = GameLogic.GetInstance().GetPlayerList();
            foreach (PlayerInfo player in playerList)
            {
                if (player != null)
                {
                    if (player.chat.Count > 0)
                    {
                        for (int i = 0; i < player.chat.Count; i++)
                        {
                            // An entry is shown until 15 seconds of Network.time have passed since
                            // its time stamp. Older entries are removed from the player's own
                            // list, and i steps back so the entry that shifts into slot i is not
                            // skipped.
                            if (player.chat[i].time + 15 > Network.time)
                            {
                                outputChat.Add(player.chat[i]);
                            }
                            else
                            {
                                player.chat.Remove(player.chat[i]);
                                i--;
                            }
                        }
                    }
                }
            }

            // Sorting oldest first interleaves lines from different players by time.
            outputChat.Sort(delegate(ChatContent e1, ChatContent e2)
            {
                return e1.time.CompareTo(e2.time);
            });

            for(int i = 0; i < outputChat.Count; i++)
            {
                ChatContent chatContent = outputChat[i];
                // Each entry's player id is resolved to a nickname through GameLogic when it is
                // displayed.
                PlayerInfo player = GameLogic.GetInstance().GetPlayer(chatContent.player);
                string nickname = player.nickName;
                string text = chatContent.text;
                content.guiText.text += nickname + ": " + text;
                content.guiText.text += "\n";
            }

            // Three visible lines give -0.3.
            destPositionY = outputChat.Count * -0.1f;
        }        
	}

	/// <summary>
	/// Only sets a flag; the reset happens in the next Update.
	/// </summary>
	void OnAbortBtnDown() {
		clickedAbort = true;
	}
}

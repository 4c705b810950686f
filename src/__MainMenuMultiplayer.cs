/*
 * Runs the multiplayer server browser: every three seconds Update polls the master server through
 * UpdateAvailableOnlineServers, merges the results into tableEntries, and pushes one page of
 * entries into six prefab row slots by broadcast messages. Row clicks come back as OnSelectedEntry
 * with an absolute list index. The pager and sort buttons move or reorder the visible window, and
 * like most handlers they zero lastTimeOfUpdateOnlineServers to force a redraw on the next frame.
 * Connecting goes through OnConnectBtnDown, which first shows the password panel when needed;
 * Unity's network callbacks then either destroy the screen or show an error popup.
 */
using UnityEngine;
using System.Collections.Generic;

//
// This one could need some refactoring
//
public class __MainMenuMultiplayer : MonoBehaviour {
    /// <summary>
    /// Known servers in display order; sorting reorders this list in place, and later refreshes
    /// keep that order, dropping stale entries and appending new servers at the end.
    /// </summary>
    List<ServerInfo> tableEntries = new List<ServerInfo>();
    /// <summary>
    /// Starts ten seconds in the past so the very first Update passes the three-second check and
    /// fills the table at once; handlers set it to zero for the same effect once the game has run
    /// more than three seconds.
    /// </summary>
    float lastTimeOfUpdateOnlineServers = -10.0f;
    int tableMaxEntriesPerPage = 6;
    /// <summary>
    /// The visible window is the half-open range from tableIndexFrom up to tableIndexTo; the paging
    /// code keeps tableIndexFrom a multiple of tableMaxEntriesPerPage, so j % 6 maps each entry to
    /// a slot.
    /// </summary>
    int tableIndexFrom = 0;
    int tableIndexTo = 6;
    
    /// <summary>
    /// Sort direction flags, one per column: false means the next click sorts ascending, after
    /// which the flag flips so the following click sorts descending.
    /// </summary>
    bool sortByName = false;
    bool sortByPlayers = false;
    bool sortByPassword = false;
    bool sortByStatus = false;
    bool sortByComment = false;
    
    /// <summary>
    /// Rows are highlighted by matching this entry's ip[0] and port, so the selection survives
    /// sorting, paging and table refreshes.
    /// </summary>
    ServerInfo selectedEntry = null;
    /// <summary>
    /// Error popup instance; while it exists, OnFailedToConnect shows no further popups.
    /// </summary>
    Object instPrefabPopup;

    /// <summary>
    /// Password passed to Network.Connect; it stays empty until the password panel's connect button
    /// supplies a non-empty text, and is emptied again whenever an entry is selected or deselected.
    /// </summary>
    string enteredPassword = "";
    MainMenuTextfield passwdTextfield = null;

    Transform pager = null;
    GUIText pagerText = null;

    Transform enterPassword = null;

    public Transform prefabHostGame;
    public Transform prefabLobbyGame;
    public Transform prefabPopup;
    public Material fontMaterial;

    /// <summary>
    /// Row prefab slots found by name in Start; only the first tableMaxEntriesPerPage are filled
    /// and used.
    /// </summary>
    GameObject[] contentTemplate = new GameObject[10];
    
    
    //
    void Awake() {
        // Keeps the whole screen alive across scene loads; it goes away through the
        // Destroy(transform.root) calls below.
        Object.DontDestroyOnLoad (transform.root);
        GUIGlobal.TranslateForeground(transform.root);
        
        // Button skins are loaded once and assigned below to each child button by its path under
        // this transform; a missing child makes the Find result null and throws here.
        Texture2D arrowLeftTexture =        (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Common/ArrowLeft", typeof(Texture2D));
        Texture2D arrowLeftOverTexture =    (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Common/ArrowLeft_Over", typeof(Texture2D));
        Texture2D arrowRightTexture =       (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Common/ArrowRight", typeof(Texture2D));
        Texture2D arrowRightOverTexture =   (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Common/ArrowRight_Over", typeof(Texture2D));
        Texture2D btnMiniTexture =          (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Common/BtnMini", typeof(Texture2D));
        Texture2D btnMiniOverTexture =      (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Common/BtnMiniOver", typeof(Texture2D));
        Texture2D btnSmallTexture =         (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Common/BtnSmall", typeof(Texture2D));
        Texture2D btnSmallOverTexture =     (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Common/BtnSmallOver", typeof(Texture2D));
        Texture2D btnMiddleTexture =        (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Common/BtnMiddle", typeof(Texture2D));
        Texture2D btnMiddleOverTexture =    (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Common/BtnMiddleOver", typeof(Texture2D));
        Texture2D btnVastTexture =          (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Common/BtnVast", typeof(Texture2D));
        Texture2D btnVastOverTexture =      (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Common/BtnVastOver", typeof(Texture2D));
        Texture2D fieldTexture =            (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Backgrounds/Background_Textfield", typeof(Texture2D));
        
        MainMenuButton button;
        
        //
        // Top area buttons
        //
        button = (MainMenuButton) transform.Find("BtnBack").gameObject.GetComponent(typeof(MainMenuButton));
        button.origTexture = btnSmallTexture;
        button.overTexture = btnSmallOverTexture;

        button = (MainMenuButton) transform.Find("BtnConnect").gameObject.GetComponent(typeof(MainMenuButton));
        button.origTexture = btnSmallTexture;
        button.overTexture = btnSmallOverTexture;
        
        button = (MainMenuButton) transform.Find("BtnHost").gameObject.GetComponent(typeof(MainMenuButton));
        button.origTexture = btnMiddleTexture;
        button.overTexture = btnMiddleOverTexture;
        
        button = (MainMenuButton) transform.Find("BtnGridName").gameObject.GetComponent(typeof(MainMenuButton));
        button.origTexture = btnVastTexture;
        button.overTexture = btnVastOverTexture;
        
        button = (MainMenuButton) transform.Find("BtnGridStatus").gameObject.GetComponent(typeof(MainMenuButton));
        button.origTexture = btnMiniTexture;
        button.overTexture = btnMiniOverTexture;
        
        button = (MainMenuButton) transform.Find("BtnGridComment").gameObject.GetComponent(typeof(MainMenuButton));
        button.origTexture = btnVastTexture;
        button.overTexture = btnVastOverTexture;
        
        button = (MainMenuButton) transform.Find("BtnGridPasswort").gameObject.GetComponent(typeof(MainMenuButton));
        button.origTexture = btnMiniTexture;
        button.overTexture = btnMiniOverTexture;
        
        button = (MainMenuButton) transform.Find("BtnRefresh").gameObject.GetComponent(typeof(MainMenuButton));
        button.origTexture = btnMiddleTexture;
        button.overTexture = btnMiddleOverTexture;
        
        //
        // Bottom pager buttons
        //
        button = (MainMenuButton) transform.Find("Pager/Left").gameObject.GetComponent(typeof(MainMenuButton));
        button.origTexture = arrowLeftTexture;
        button.overTexture = arrowLeftOverTexture;
        
        button = (MainMenuButton) transform.Find("Pager/Right").gameObject.GetComponent(typeof(MainMenuButton));
        button.origTexture = arrowRightTexture;
        button.overTexture = arrowRightOverTexture;

        //
        // Enter-Password area buttons
        //
        button = (MainMenuButton) transform.Find("EnterPassword/BackBtn").gameObject.GetComponent(typeof(MainMenuButton));
        button.origTexture = btnSmallTexture;
        button.overTexture = btnSmallOverTexture;

        button = (MainMenuButton) transform.Find("EnterPassword/ConnectBtn").gameObject.GetComponent(typeof(MainMenuButton));
        button.origTexture = btnSmallTexture;
        button.overTexture = btnSmallOverTexture;
        
        // The password field uses the same texture for both states, so it does not change on
        // hover.
        button = (MainMenuButton) transform.Find("EnterPassword/EnterPassword").gameObject.GetComponent(typeof(MainMenuButton));
        button.origTexture = fieldTexture;
        button.overTexture = fieldTexture;
    }
    
    
    //
    // public 
    //
    public void RequestAvailableHostList() {
        // Only sends the request; results arrive later and are read by PollHostList in
        // UpdateAvailableOnlineServers.
        MasterServer.RequestHostList (CommonGlobalData.GetInstance().uniqueGameType);

    }   
    
    
    //
    // public 
    //
    public void UpdateAvailableOnlineServers() {
        
        // Update Master Server Request
        MasterServer.RequestHostList (CommonGlobalData.GetInstance().uniqueGameType);
        
        // Update Table entries
        HostData[] data = MasterServer.PollHostList();
        
        // Remove outdated servers
        for (int i = 0; i < tableEntries.Count; i++) {
            // Entries not matched by a polled host for more than 16 seconds are dropped; removing
            // shifts later items down, so the index steps back to avoid skipping one. Example: at
            // Time.time 40, an entry last seen at 23 is removed and one seen at 25 stays.
            ServerInfo entry = tableEntries[i];

            if ( (Time.time - entry.timeLastPeep) > 16.0 ) {
                tableEntries.Remove(entry);
                i--;
            }
        }
        
        // Update remaining servers  
        if (data.Length > 0) {
            // Refreshes timeLastPeep of every entry that matches a polled host exactly; a host
            // whose player count or comment changed matches nothing here, so it is added as a new
            // entry below while its old entry ages out after 16 seconds.
            for (int i = 0; i < data.Length; i++) {
                for (int j = 0; j < tableEntries.Count; j++) {
                    ServerInfo entry = tableEntries[j];
                    
                    if (IsHostDataEqual(data[i],entry.data)) {
                        entry.timeLastPeep = Time.time;
                    }
                }
            }
        }
        
        // Add new entries into table 
        if (data.Length > 0) {
            for (int i = 0; i < data.Length; i++) {
                
                bool alreadyInTheTable = false;
                
                for (int j = 0; j < tableEntries.Count; j++) {
                    ServerInfo entry = tableEntries[j];
                    if (IsHostDataEqual(data[i],entry.data)) {
                        alreadyInTheTable = true;
                    }
                }
                
                // Each polled host not yet present is stamped with the current time and appended
                // at the end of the list.
                if (alreadyInTheTable == false) {
                    ServerInfo newEntry = new ServerInfo();
                    newEntry.timeLastPeep = Time.time;
                    newEntry.data = data[i];
                    tableEntries.Add(newEntry);
                }
            }

            // Clears the received list only when it held results, so later polls return only hosts
            // that arrive after this point.
            MasterServer.ClearHostList();
        }
    }
    
    
    /// <summary>
    /// Two entries count as equal only if every listed field matches; of the addresses, only the
    /// first IP is compared.
    /// </summary>
    bool IsHostDataEqual(HostData a, HostData b) {
        if (a.useNat != b.useNat) return false;
        if (a.gameType != b.gameType) return false;
        if (a.gameName != b.gameName) return false;
        if (a.connectedPlayers != b.connectedPlayers) return false;
        if (a.playerLimit != b.playerLimit) return false;
        if (a.ip[0] != b.ip[0]) return false;
        if (a.port != b.port) return false;
        if (a.passwordProtected != b.passwordProtected) return false;
        if (a.comment != b.comment) return false;
        return true;
    }
    
    /// <summary>
    /// Returns a new list holding the same ServerInfo objects in the same order; callers reassign
    /// tableEntries from it.
    /// </summary>
    public List<ServerInfo> GetOnlineHostList() {
        return tableEntries.GetRange(0,tableEntries.Count);
    }
    
    
    void Start() {
        // Loads the table once, then hides all row slots and the password panel until the first
        // Update fills them.
        UpdateAvailableOnlineServers ();
        tableEntries = GetOnlineHostList ();
        
        // Sends fontMaterial to every child component that handles OnSetFontMaterial.
        BroadcastMessage("OnSetFontMaterial", fontMaterial);
        
        // Grab the ugly prefab contentTemplate out of the prefab control
        for (int j = 0; j < tableMaxEntriesPerPage; j++) {
            string contentEntry = "ContentEntry" + j.ToString();
            // Slots are found by the names ContentEntry0 to ContentEntry5 and start inactive.
            contentTemplate[j] = transform.Find(contentEntry).gameObject;
            contentTemplate[j].SetActiveRecursively(false);
        }
        
        pager = transform.Find("Pager");
        pagerText = pager.Find("Text").guiText;
        
        enterPassword = transform.Find("EnterPassword");
        // The textfield sits under an EnterPassword child inside the EnterPassword panel, hence
        // the doubled name in the path.
        Transform passwdTextfieldTransform = enterPassword.Find("EnterPassword/Textfield");
        passwdTextfield = (MainMenuTextfield) passwdTextfieldTransform.gameObject.GetComponent(typeof(MainMenuTextfield));
        
        enterPassword.gameObject.SetActiveRecursively (false);
    }
    
    
    //
    // private 
    //
    void Update () {
        // Throttles the refresh and redraw to once every three seconds unless a handler has zeroed
        // the timestamp.
        if ( (Time.time - lastTimeOfUpdateOnlineServers) > 3.0 ) {
            UpdateAvailableOnlineServers ();
            
            tableEntries = GetOnlineHostList ();
            lastTimeOfUpdateOnlineServers = Time.time;
            
            //
            // update all the prefab controls
            //
            
            // first deactivate all ugly shitty prefab templates
            for (int j = 0; j < tableMaxEntriesPerPage; j++) {
                // All slots are hidden first, so slots past the end of a short last page stay
                // empty.
                contentTemplate[j].SetActiveRecursively(false);
            }
            
            // Table entries too low so fill it up to tableMaxEntriesPerPage
            if (tableEntries != null) {
                
                // Bounds the window's end: it is raised to at least one page, then cut to the list
                // size. Example: with 3 servers, tableIndexTo becomes 6 and then 3, so slots 0 to
                // 2 show.
                if (tableIndexTo < tableMaxEntriesPerPage) {
                    tableIndexTo = tableMaxEntriesPerPage;
                }
                
                if (tableIndexTo > tableEntries.Count) {
                    tableIndexTo = tableEntries.Count;
                } 
                
                //
                // initialize the prefab controls
                //
                for (int j = tableIndexFrom; j < tableIndexTo; j++) {
                    ServerInfo entry = tableEntries[j];
                    // Absolute index j maps to slot j % 6, so entry 7 on the second page fills
                    // slot 1; the absolute j is sent as OnSetIndex, so a click reports back an
                    // index into tableEntries.
                    int tblEntry = j % tableMaxEntriesPerPage;

                    // activate the prefab and update with server data
                    contentTemplate[tblEntry].SetActiveRecursively(true);
                    contentTemplate[tblEntry].BroadcastMessage("OnSetServerInfo", entry );
                    contentTemplate[tblEntry].BroadcastMessage("OnSetIndex", j );

                    // take care of the selected entry
                    if (selectedEntry != null) {
                        
                        // Highlights the row whose IP and port match the selection; every other
                        // row is told it is not selected.
                        if ((selectedEntry.data.ip[0] == entry.data.ip[0]) && (selectedEntry.data.port == entry.data.port)) {
                            contentTemplate[tblEntry].BroadcastMessage("OnSelected", true);
                        } else {
                            contentTemplate[tblEntry].BroadcastMessage("OnSelected", false);
                        }
                        
                    } else {
                        contentTemplate[tblEntry].BroadcastMessage("OnSelected", false);
                    }
                }
                
                //
                // pager
                //
                if (tableEntries.Count > tableMaxEntriesPerPage) {

                        pager.gameObject.SetActiveRecursively(true);
                    
                        // Page numbers are 1-based. Example: with 8 servers on the second page,
                        // tableIndexFrom 6 gives 6 / 6 + 1 = 2 and max gives 8 / 6 + 1 = 2, shown
                        // as 2/2.
                        int current = (tableIndexFrom / tableMaxEntriesPerPage)+1;
                        int max = (tableEntries.Count / tableMaxEntriesPerPage)+1;
                        pagerText.text = current.ToString() + "/" + max.ToString();
                }

            } // tableEntries != null
            
        } // ( Time.time - lastTimeOfUpdateOnlineServers ) > 3.0
    }
    
    
    // public Events
    void OnBackBtnDown() {
        // Starts the fade-out, then destroys the screen after 0.2 seconds so the fade can run.
        SendMessage("OnSetFade", false);
        Invoke("InvokeDestroyPrefab", 0.2f);
    } 
        
    void OnRefreshBtnDown() {
        // Asks for a fresh host list and forces the next Update to poll and redraw.
        RequestAvailableHostList();
        lastTimeOfUpdateOnlineServers = 0.0f;
    }
    
    void OnMultiplayerHostBtnDown() {
        SendMessage("OnSetFade", false);
        Invoke("InvokeHostGame", 0.2f);
    }
    
    void OnConnectWithPasswdBtnDown() {
        // Reads the typed text; if it is empty, enteredPassword stays empty, nothing happens and
        // the panel stays open.
        enteredPassword = passwdTextfield.origText;
        if (enteredPassword != "") {
            OnConnectBtnDown();
        }  
    }
    
    void OnBackToMultiplayerBtnDown() {
        // Hides the password panel after the same 0.2-second delay the other buttons use.
        Invoke("InvokeBackToMultiplayerBtnDown", 0.2f);
    }
    
    void InvokeBackToMultiplayerBtnDown() {
        enterPassword.gameObject.SetActiveRecursively (false);
    }
    
    /// <summary>
    /// Connects to the selected server. For a protected server with no password yet, it opens the
    /// password panel instead and waits for OnConnectWithPasswdBtnDown to call back here.
    /// </summary>
    void OnConnectBtnDown() {
                
        if (selectedEntry == null) {
            return;
        }
        
        // enter password
        if (selectedEntry.data.passwordProtected == true && enteredPassword == "") {
            enterPassword.gameObject.SetActiveRecursively (true);
            return;
        } 
        
        bool useNat = selectedEntry.data.useNat;
        string ip = selectedEntry.data.ip[0];
        int port = selectedEntry.data.port;
        
        NetworkPlayer networkPlayer = Network.player;
        
        // Refuses a target whose IP and port equal this machine's own network player address, and
        // only logs it.
        if ( (networkPlayer.ipAddress == ip) && (Network.player.port == port) ) {
            
            Debug.Log("Cant connect to my own server.");
            
        } else {

            // Clears game players and drops any existing connection before the new attempt; the
            // NAT setting comes from the server's entry.
            GameLogic.GetInstance().ClearPlayers();

            Network.Disconnect();
            Network.useNat = useNat;
            Network.Connect(ip, port, enteredPassword);
                
        }
        
        // Forces a table redraw on the next frame whether or not a connection was attempted.
        lastTimeOfUpdateOnlineServers = 0.0f;
    }
    
    
    void OnConnectedToServer() {
        // On a successful connection, the whole screen is removed.
        Destroy (transform.root.gameObject);
    }
    
    
    void OnFailedToConnect (NetworkConnectionError error) {
        
        
        // Only one error popup exists at a time; while one is up, further failures are ignored.
        if (instPrefabPopup != null) { return; }
        
        string errorsrt = "";
        switch (error) {
        // A plain connection failure returns without any popup.
        case NetworkConnectionError.ConnectionFailed: 
            return;
            
        case NetworkConnectionError.InvalidPassword: 
            errorsrt = Locale.GetInstance().Get("NETWORK_INVALID_PASSWORD");
            break;
            
        case NetworkConnectionError.TooManyConnectedPlayers: 
            errorsrt = Locale.GetInstance().Get("NETWORK_SERVER_IS_FULL");
            break;
        
        default: 
            errorsrt = Locale.GetInstance().Get("NETWORK_UNEXPECTED_ERROR");
            break;
        }
        
        // The popup is instantiated from a Transform prefab, so ObjectToGameObject is used to
        // reach its GameObject before sending it the localized message.
        instPrefabPopup = Instantiate(prefabPopup, Vector3.zero, Quaternion.identity); 
        GameObject go = ObjectToGameObject(instPrefabPopup);
        go.BroadcastMessage("OnSetInfo", errorsrt );
        
        return;
        
    }

    
    //
    // Sync from prefab entry
    //
    void OnSelectedEntry (int index) {
        // A negative index clears the selection; otherwise index is the absolute list index sent
        // earlier through OnSetIndex. Either way a password typed before is dropped.
        enteredPassword = "";
        if (index < 0) {
            selectedEntry = null; 
            return;
        }
        
        selectedEntry = tableEntries[index];
        lastTimeOfUpdateOnlineServers = 0.0f;
    }
    
    
    
    void OnNextPage() {
        // Moves the window one page forward; if that passes the list end, the end is clamped and
        // the start is set to the last page boundary. Example: with 8 servers and a window of 0 to
        // 6, the end becomes 12 and is cut to 8, and the start becomes 8 - 8 % 6 = 6.
        tableIndexTo = tableIndexTo + tableMaxEntriesPerPage;
        
        if (tableIndexTo > tableEntries.Count) {
            tableIndexTo = tableEntries.Count;
            tableIndexFrom = tableIndexTo - (tableIndexTo % tableMaxEntriesPerPage);
        } else {
            tableIndexFrom = tableIndexFrom + tableMaxEntriesPerPage;
        }
        
        lastTimeOfUpdateOnlineServers = 0.0f;
    }
    
    void OnPrevPage() {
        // Moves one page back, clamped at the first page, with the end one page after the start;
        // Update then trims the end to the list size.
        tableIndexFrom = tableIndexFrom - tableMaxEntriesPerPage;
        if (tableIndexFrom < 0) {
            tableIndexFrom = 0;
        }
        tableIndexTo = tableIndexFrom + tableMaxEntriesPerPage;
        lastTimeOfUpdateOnlineServers = 0.0f;
    }

    
    //
    // Sorting
    //
    void OnSortByName () {
        // Sorts ascending by game name with string CompareTo; the else branch swaps the operands
        // for descending order.
        if (sortByName == false) {
            tableEntries.Sort (delegate (ServerInfo e1, ServerInfo e2) {
                return e1.data.gameName.CompareTo (e2.data.gameName);
            });
        } else {
            tableEntries.Sort (delegate (ServerInfo e1, ServerInfo e2) {
                return e2.data.gameName.CompareTo (e1.data.gameName);
            });
        }
        
        sortByName = !sortByName;
        lastTimeOfUpdateOnlineServers = 0.0f;
    }
    
    
    void OnSortByPlayers () {
        // Same toggle pattern, by connected player count.
        if (sortByPlayers == false) {
            tableEntries.Sort (delegate (ServerInfo e1, ServerInfo e2) {
                return e1.data.connectedPlayers.CompareTo (e2.data.connectedPlayers);
            });
        } else {
            tableEntries.Sort (delegate (ServerInfo e1, ServerInfo e2) {
                return e2.data.connectedPlayers.CompareTo (e1.data.connectedPlayers);
            });
        }
        
        sortByPlayers = !sortByPlayers;
        lastTimeOfUpdateOnlineServers = 0.0f;
    }
    
    
    void OnSortByPassword () {
        // Same pattern, by password flag; ascending puts servers without a password first, since
        // false compares below true.
        if (sortByPassword == false) {
            tableEntries.Sort (delegate (ServerInfo e1, ServerInfo e2) {
                return e1.data.passwordProtected.CompareTo (e2.data.passwordProtected);
            });
        } else {
            tableEntries.Sort (delegate (ServerInfo e1, ServerInfo e2) {
                return e2.data.passwordProtected.CompareTo (e1.data.passwordProtected);
            });
        }
        
        sortByPassword = !sortByPassword;
        lastTimeOfUpdateOnlineServers = 0.0f;
    }
    
    void OnSortByStatus () {
        // Same pattern, by each entry's pingTime.
        if (sortByStatus == false) {
            tableEntries.Sort (delegate (ServerInfo e1, ServerInfo e2) {
                return e1.pingTime.CompareTo(e2.pingTime);
            });
        } else {
            tableEntries.Sort (delegate (ServerInfo e1, ServerInfo e2) {
                return e2.pingTime.CompareTo(e1.pingTime);
            });
        }
        
        sortByStatus = !sortByStatus;
        lastTimeOfUpdateOnlineServers = 0.0f;
    }
    
    
    void OnSortByComment () {
        // Same pattern, by comment text.
        if (sortByComment == false) {
            tableEntries.Sort (delegate (ServerInfo e1, ServerInfo e2) {
                return e1.data.comment.CompareTo (e2.data.comment);
            });
        } else {
            tableEntries.Sort (delegate (ServerInfo e1, ServerInfo e2) {
                return e2.data.comment.CompareTo (e1.data.comment);
            });
        }
        
        sortByComment = !sortByComment;
        lastTimeOfUpdateOnlineServers = 0.0f;
    }
    
    
    
    //
    // invoking  
    //
    void InvokeDestroyPrefab() {
        // Runs 0.2 seconds after OnBackBtnDown and removes the whole screen.
        Destroy (transform.root.gameObject);
    }

    void InvokeHostGame() {
        // Opens the host-game screen and removes this one.
        Instantiate (prefabHostGame, Vector3.zero, Quaternion.identity);
        Destroy (transform.root.gameObject);
    }

    
    //
    // ObjectToGameObject
    // BroadcastMessage not working with UnityEngine style objects 
    // transform messages to gameObjects
    // gameObject.BroadcastMessage works 
    //
    public GameObject ObjectToGameObject(Object obj) {
        
        // Finds the GameObject of an instantiated object by giving it a temporary name taken from
        // this component's instance ID, looking that name up with GameObject.Find, and then
        // restoring the original name.
        string bak = obj.name;
        obj.name = GetInstanceID().ToString();
        
        GameObject go = GameObject.Find(obj.name);
    
        go.name = bak;
        return go;      
    }   
}

/*
 * Drives a small on-screen status box. Once a second, Update rebuilds searchingText: it shows a
 * cycling searching animation, or, when hostData holds games, it alternates a found-count message
 * with a click-here message. OnGUI draws that text every frame in a fixed-position group beside a
 * close button. The same tick drops destroyed objects from gos and restacks the rest so no gap is
 * left. Setting stopped freezes the text but not the restacking.
 */
using UnityEngine;
using System.Collections.Generic; // List

public class MainMenuNetworkInformerOnGUI : MonoBehaviour {

    /// <summary>
    /// Time of the last full tick; Update does its work at most once a second after it.
    /// </summary>
    float timeLastUpdate;
    /// <summary>
    /// When set, the text stops changing and timeLastUpdate is no longer refreshed, so the cleanup
    /// and restacking before that check run on every frame.
    /// </summary>
    bool stopped = false;
    
    // Material
    public Texture2D textfieldBG;
    
    int pointCounterSearching = 0;
    int tblFrom = 0;
    int numInvitation = 0;
    List<HostData> hostData = new List<HostData>();

    /// <summary>
    /// When false, the found-count text is no longer swapped for the click-here text.
    /// </summary>
    bool statusBtnToggle = true;
    bool statusClickhere = true;
    
    // Gameobjects in the list
    List<GameObject> gos = new List<GameObject>();
    
    string searchingText = "";
    
    void Awake() {
        DontDestroyOnLoad (transform.root);
    }
    
    void Start() {
        
    } 
    
    void Update () {
    
        if ( Time.time - timeLastUpdate < 1.0f ) {
            return;
        }
        
        //
        // Check if a gameobject in the gui inbox 
        // was deleted by the nextlevelscript 
        // (e.g since no more network game is availabled)
        //
        for (int i = 0; i < gos.Count; i++) {
            if (gos[i] == null) {
                gos.Remove(gos[i]);
                i--;
            }     
        }
            
        //
        // Ajust the new message positions 
        // so that the first menu messages doesnt leave a gap
        //
        for (int i = 0; i < gos.Count; i++) {
            Transform goTransform = gos[i].transform;
            // Restacks the surviving objects top-down, 0.15 apart: index 0 at y 0.875, index 1 at
            // 0.725, index 2 at 0.575.
            Vector3 pos = new Vector3(0.0f,0.875f-(0.15f*i),1.0f);
            goTransform.localPosition = pos;
        }   
        
        if (stopped) {
            return;
        }
        
        timeLastUpdate = Time.time; 
        
        //
        // Update the main message text
        //
        if (hostData.Count > 0) {
            
            // information about found games
            statusClickhere = !statusClickhere;
            
            // Alternates each second between the found count and the click-here text.
            if (statusClickhere == true) {
                searchingText = hostData.Count.ToString() + " " + Locale.GetInstance().Get("MULTI_FOUND");
            } else if (statusBtnToggle == true) {
                searchingText = Locale.GetInstance().Get("MULTI_CLICKHERE");
            }
        
        } else {
            
            // user ...searching... anim
            pointCounterSearching = pointCounterSearching < 3 ? pointCounterSearching+1 : 0;
            
            // searching for network
            string points = ".";
            // The counter cycles 1, 2, 3, 0, which gives two, three, four and then one dot after
            // the searching text.
            for (int i = 0; i < pointCounterSearching; i++) {
                points = points + ".";
            }
            
            searchingText = Locale.GetInstance().Get("MULTI_SEARCHING") + points;
    
        }
        
    } // Update()
    
    void OnGUI() {
        
        GUIController.GetInstance().OnPreGUI();
        
        // A lower depth draws this box above other GUI.
        GUI.depth = -1;
        
        // Fixed pixel area at x 1100; the 170-wide text button and the 50-wide close button sit
        // side by side inside it.
        Rect menuRect = new Rect(1100.0f,0.0f,300.0f,50.0f);
        GUI.BeginGroup(menuRect);
        
        Rect textfieldRect = new Rect(0.0f,0.0f,170.0f,50.0f);
        GUI.DrawTexture(textfieldRect,textfieldBG);
        
        Rect btnRect = new Rect(0.0f,0.0f,170.0f,50.0f);
        if (GUIWrapper.Button(btnRect, searchingText, new GUIStyle("text_small"))) {
        }
        
        Rect closeRect = new Rect(170.0f,0.0f,50.0f,50.0f);
        if (GUIWrapper.Button(closeRect, "X", new GUIStyle("btnHigh"))) {
        }
        
        GUI.EndGroup();
    }   
}

/*
 * Runs the startup handshake with the MuseBase service and exposes the resulting platform and
 * connectivity state through static members. Awake registers the persistent instance. Start sends
 * the key and secret, waits for the reply, and then applies it, falls back to an offline login, or
 * logs the error. Initialized becomes true only when that coroutine ends, on every path, so other
 * code can poll it before relying on user state.
 */
using UnityEngine;
using System.Collections;
using MuseBase;
using System.Xml.Serialization;

public class MuseConfig : MuseBase.MuseBehaviour
{
    public TextAsset basePath;
	public static MuseConfig Instance;
	public static bool Initialized = false;
	static bool offline;
	public BuildType editorSimulates = BuildType.Standalone;

    void Awake()
    {
        // Kept across level loads so Instance stays valid after LoadNextLevel switches scenes.
        DontDestroyOnLoad(this);
        Instance = this; 
    }

    public bool resetUserEachStart = false;
    public string nextLevelName = "";


    IEnumerator Start()
    {        
        InitializePage();

        // Cleared before each attempt; only the offline-login branch sets it back to true.
        offline = false;
        WWW init = MuseBase.MuseGames.Initialize(museKey, museSecret);
        yield return init;

        Debug.Log(init.data);
        MuseBase.MuseResponse res = MuseResponse.Handle(init);
        if (res != null && res.Success)
                MuseBase.MuseGames.InitializeHandler(res);
            else
            {
                // A response that could not be parsed takes the offline route; a parsed but
                // unsuccessful one only logs the request error.
                if (res == null)
                {
                    if (MuseBase.MuseGames.OfflineLogin())
                    {
                        Debug.Log("Offline login as " + MuseBase.MuseGames.User);
                        offline = true;
                    }
                }
                else
                {
                    if (init != null)
                        Debug.LogWarning(init.error);
                }
            }

        if (resetUserEachStart)
        {
            MuseGames.NullUser();
        }

        Initialized = true;
    }
	
    public static bool EditorSimulatesStandalone
    {
        get
        {
            return Instance == null || Instance.editorSimulates == MuseBase.BuildType.Standalone;
        }
    }

    public static BuildType EditorSimulates
    {
        get
        {
            if (Instance == null)
                return MuseBase.BuildType.Standalone;
            return Instance.editorSimulates;
        }
    }

    public static bool IsStandalone
    {
        get
        {
            return (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXPlayer) 
                || (EditorSimulatesStandalone && Application.isEditor);
        }
    }

    public static bool Offline
    {
        get
        {
            return offline;
        }
    }
	
    public string museKey = "";
    public string museSecret = "";
    public IEnumerator LoadNextLevel()
    {
        Debug.Log("User data confirmed, loading " + nextLevelName);
               
        if (nextLevelName != null && nextLevelName != "")
        {
            // Polls twice a second until the streamed level can be loaded; a null or empty name
            // skips loading entirely.
            while (!Application.CanStreamedLevelBeLoaded(nextLevelName))
                     yield return new WaitForSeconds(.5f);

            Application.LoadLevel(nextLevelName);           
        }
    }    
}

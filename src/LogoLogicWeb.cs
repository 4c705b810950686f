/*
 * Runs a startup logo for the web build. The sound starts at the stored music volume, and the
 * scene camera stays off while the logo plays. A timeline then loads a loader scene additively,
 * tells every object that the user pressed start, restores the camera and destroys this object.
 * Pressing Escape skips ahead: the loader loads and the exit runs within a quarter second, while
 * the audio fades quickly.
 */
using UnityEngine;

public class LogoLogicWeb : MonoBehaviour {
    public float delayShowLogo = 2f;
    public float delayPlaySound = 2f;

    public Transform mainmenu;
    public AudioSource sound;

    private Object instLoadingScreen;
    private Object instMainMenu;
    private bool bExited;

    private float minimizer;
    private bool pressedESC;

    private GameObject camObj;

    /// <summary>
    /// Music volume is stored as a percentage, so 80 becomes 0.8; a missing key gives 0.
    /// </summary>
    void Awake()
    {
        // read musicvol
        audio.volume = (float) PlayerPrefs.GetInt("musicVolume") / 100f;
    }

    void Start()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            delayPlaySound -= delayShowLogo;
            // With the defaults of 2 and 2, both delays become 0 on Android.
            delayShowLogo -= delayShowLogo;
        }

        camObj = GameObject.Find("/Camera");
        // The camera and its children stay inactive until InvokeExit.
        camObj.SetActiveRecursively(false);

        Invoke("InvokeShowLogo", delayShowLogo);
        Invoke("InvokePlaySound", delayPlaySound);
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && !pressedESC)
        {
            Input.ResetInputAxes();

            // Skip path: the loader loads after 0.1 s and the exit runs after 0.25 s unless either
            // is already pending; pressedESC allows this only once.
            if (!IsInvoking("InvokeLoadLoader"))
            {
                Invoke("InvokeLoadLoader", 0.1f);
            }
            // now we've gestartet our game of course we don't w8 until the timer
            // ends but instead show the main menu directly :--))

            if (!IsInvoking("InvokeExit"))
            {
                Invoke("InvokeExit", 0.25f);
            }

            // At 0.3 per frame, a full volume is gone within four frames.
            minimizer = 0.3f;
            pressedESC = true;
        }

        audio.volume -= minimizer;

    }
    void InvokeShowLogo()
    {
        animation.Play();

        Invoke("InvokeActivateMotonBlur", 0.5f);
        Invoke("InvokeMinimizeSoundVolume", 3f);

        // Counted from this call: the loader loads at 2.5 s, the start message follows at 4 s and
        // the exit at 5.5 s.
        Invoke("InvokeLoadLoader", 2.5f);
        Invoke("InvokeShowMainMenu", 4f);
        Invoke("InvokeExit", 5.5f);
    }
    void InvokeActivateMotonBlur()
    {
        MotionBlur activeScript = (MotionBlur)Camera.main.gameObject.GetComponent(typeof(MotionBlur));
        activeScript.blurAmount = 0.9f;
    }
    void InvokeLetDetonatorExplode()
    {
        GameObject blaster;
        Object[] objectList = FindObjectsOfType(typeof(GameObject));
        foreach (Object gameObjects in objectList)
        {
            blaster = (GameObject)gameObjects;
            blaster.SendMessage("Explode", SendMessageOptions.DontRequireReceiver);
        }
    }
    void InvokePlaySound()
    {
        sound.Play();
    }
    void InvokeMinimizeSoundVolume()
    {
        minimizer = 0.1f;
    }
    void InvokeShowMainMenu()
    {
        GameObject mb;
        // OnUserPressedStart goes to every active GameObject, and objects without that method
        // ignore it.
        Object[] objectList = FindObjectsOfType(typeof(GameObject));
        foreach (Object gameObjects in objectList)
        {
            mb = (GameObject)gameObjects;
            mb.SendMessage("OnUserPressedStart", SendMessageOptions.DontRequireReceiver);
        }
    }
    void InvokeLoadLoader()
    {
        if (!bExited)
        {
            bExited = true;
            // If a root object named __WelmeLixEmpty exists, the loader_hug scene loads instead of
            // loader.
            if (GameObject.Find("/__WelmeLixEmpty") != null)
            {
                Application.LoadLevelAdditive("loader_hug");
            }
            else
            {
                Application.LoadLevelAdditive("loader");
            }
        }
    }
    void InvokeExit()
    {
        // The camera and its children come back before this object is destroyed.
        camObj.SetActiveRecursively(true);
        Destroy(gameObject);
    }
}

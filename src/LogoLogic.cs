/*
 * Plays a startup logo sequence, then hands off to the loader scene. Awake turns the main camera
 * off. Start schedules the logo animation and the sound, and the logo step in turn schedules blur,
 * a fade-out, the additive loader load, the press-start prefab and the final exit. The exit
 * destroys this object and turns the camera back on. Pressing Escape once shortens that timeline
 * and starts fading the audio.
 */
using UnityEngine;

public class LogoLogic : MonoBehaviour {
    public float delayShowLogo = 2f;
    public float delayPlaySound = 2f;

    public Transform pressStart;
    public AudioSource sound;

    GameObject mainCamera;

    private Object instLoadingScreen;
    private Object instPressStart;
    private bool bExited;

    private float minimizer;
    private bool pressedESC;

    void Awake()
    {
        mainCamera = GameObject.Find("/Main Camera");
        mainCamera.active = false;
    }
    void Start()
    {
        if(Application.platform == RuntimePlatform.WindowsWebPlayer || 
            Application.platform == RuntimePlatform.OSXWebPlayer) {
        }
        
        if(Application.platform == RuntimePlatform.Android) {
            // On Android both delays shrink by the logo delay, so the logo starts at once; with
            // the defaults of 2 and 2, both become 0.
            delayPlaySound -= delayShowLogo;
            delayShowLogo  -= delayShowLogo;
        }
        

        Invoke("InvokeShowLogo", delayShowLogo);
        Invoke("InvokePlaySound", delayPlaySound);
    }
    void Update()
    {
        // pressedESC limits the skip to the first press.
        if(Input.GetKeyDown(KeyCode.Escape) && !pressedESC)
        {
            Input.ResetInputAxes();
            

            // Each IsInvoking check stops a second call from being queued while one is already
            // pending.
            if (!IsInvoking("InvokeLoadLoader"))
            {
                Invoke("InvokeLoadLoader", 0.5f);
            }
            // now we've gestartet our game of course we don't w8 until the timer
            // ends but instead show the main menu directly :--))
            if (!IsInvoking("InvokeShowPressStart"))
            {
                Invoke("InvokeShowPressStart", 0.6f);
            }

            if (!IsInvoking("InvokeExit"))
            {
                Invoke("InvokeExit", 2.5f);
            }

            minimizer = 0.1f;
            pressedESC = true;
        }

        // minimizer stays at zero until the fade or the skip begins, then takes 0.1 off the volume
        // every frame.
        audio.volume -= minimizer;
    }
    void InvokeShowLogo()
    {
        animation.Play();
        
        Invoke("InvokeActivateMotonBlur", 0.5f);
        Invoke("InvokeMinimizeSoundVolume", 3f);
        
        // Times count from this call. With the default 2-second delay, the loader loads about 5.5
        // seconds after Start and the exit follows at 7.5.
        Invoke("InvokeLoadLoader", 3.5f);
        Invoke("InvokeShowPressStart", 3.6f);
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
        // Sends Explode to every active GameObject; objects without that method ignore it.
        Object[] objectList = FindObjectsOfType(typeof(GameObject));
        foreach (Object gameObjects in objectList)
        {
            blaster = (GameObject) gameObjects;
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
    void InvokeShowPressStart()
    {
        // The null check keeps a single press-start instance even if both the skip path and the
        // timeline reach this method.
        if (instPressStart == null)
        {
            instPressStart = Instantiate(pressStart, Vector3.zero, Quaternion.identity);
        }
    }
    void InvokeLoadLoader()
    {
        // bExited makes the loader scene load additively only once, whichever path gets here
        // first.
        if (!bExited)
        {
            bExited = true;
            Application.LoadLevelAdditive("loader");
        }
    }
    void InvokeExit()
    {
        // The main camera is re-enabled as the logo object goes away.
        Destroy(gameObject);
        mainCamera.active = true;
    }
}

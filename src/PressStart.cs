using UnityEngine;

public class PressStart : MonoBehaviour
{

    public Transform mainMenu = null;

    private Vector3 origScale;
    private bool keyNotPressedYet = true;
    private float pressStartTime = 0.5f;
    private bool hasAllResourcesLoaded = false;

    private float fadeTime = 0.2f;
    private Transform texture;
    private Transform text;
    private bool fadeInOut = false;
    private float fadeStart = 0.0f;
    private float fadeEnd = 1.0f;
    private float fadeStep = 0.1f;
    private float fadeIterator = 0.0f;

    private void SetFade(bool inOut)
    {
        if (this.fadeInOut == inOut)
        {
            return;
        }
        else
        {
            this.fadeInOut = inOut;
        }
        this.fadeStep = 1.0f / this.fadeTime;
        this.fadeIterator = 0.0f;
        if (inOut)
        {
            this.fadeStart = 0.0f;
            this.fadeEnd = 1.0f;
        }
        else
        {
            this.fadeStart = 1.0f;
            this.fadeEnd = 0.0f;
        }
    }

    private void Awake()
    {
        texture = transform.root.Find("Aspected");
        text = transform.Find("PressStartText");
        origScale = text.transform.localScale;
    }

    private void Start()
    {
		#if UNITY_2_8
		text.guiText.text = "Loading game data";
		#else
	    ((GUIText) text.GetComponent(typeof(GUIText))).text = "Loading game data";
        #endif
        Invoke("InvokeLoadData", 0.2f);
    }

    private void InvokeLoadData()
    {
        if (CommonGlobalData.GetInstance() != null)
        {
            CommonGlobalData.GetInstance().LoadUserData();
        }
        Invoke("InvokeLoadReady", 0.2f);
    }

    private void InvokeLoadReady()
    {
        this.hasAllResourcesLoaded = true;
		#if UNITY_2_8
		text.guiText.text = Locale.GetInstance().Get("INTRO_PRESSSTARTTOCONTINUE");
		#else
	    ((GUIText) text.GetComponent(typeof(GUIText))).text = Locale.GetInstance().Get("INTRO_PRESSSTARTTOCONTINUE");
        #endif
        GameObject anno = GameObject.Find("/LoadingScreen(Clone)");
        if (anno != null)
        {
            anno.BroadcastMessage("OnDestroyLoadingScreen", 1.0f);
        }
        #if UNITY_ANDROID && !UNITY_EDITOR
        PlayerPrefs.Save();
        #endif
    }

    private void Update()
    {
        if (text == null || texture == null)
        {
            // wir sehen sowieso grad nur einen schwarzen screen
            return;
        }
        if (this.keyNotPressedYet && this.hasAllResourcesLoaded &&
            Input.anyKeyDown)
        {
            this.keyNotPressedYet = false;
            this.SetFade(false);
            Invoke("ExitPressStart", fadeTime);
			#if UNITY_2_8
            SendMessage("OnPlaySound", SendMessageOptions.DontRequireReceiver);
			#else
	        SendMessage("OnPlaySound", SendMessageOptions.DontRequireReceiver);
            #endif

            Input.ResetInputAxes();
        }

        this.fadeIterator += fadeStep * Time.deltaTime;

        if (!this.hasAllResourcesLoaded)
        {
            return;
        }

        if (this.keyNotPressedYet)
        {
            float factor = Mathf.PingPong(Time.time, this.pressStartTime);
            float factor2 = Mathf.Lerp(0.9f, 1.1f, factor);
            text.localScale = origScale * factor2;
        }
        else
        {
            text.localScale = Vector3.Lerp(text.localScale, origScale, Time.deltaTime);
        }
    }

    private void ExitPressStart()
    {
        GameObject anno = GameObject.Find("/MainMenu(Clone)");
        Destroy(transform.root.gameObject);
        if (anno == null)
        {
            Instantiate(this.mainMenu, Vector3.zero, Quaternion.identity);
        }

        #if UNITY_ANDROID && !UNITY_EDITOR
        PlayerPrefs.Save();
        #endif

        //schicke nachricht
        GameObject gObj;

        Object[] listObj = Object.FindObjectsOfType(typeof(GameObject));
        foreach (Object obj in listObj)
        {
            gObj = (GameObject)obj;
#if UNITY_2_8
            gObj.SendMessage("OnUserPressedStart", SendMessageOptions.DontRequireReceiver);
#else
            gObj.SendMessage("OnUserPressedStart", SendMessageOptions.DontRequireReceiver);
#endif
        }


    }

}

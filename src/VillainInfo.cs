using UnityEngine;

public class VillainInfo : MonoBehaviour
{
	
	public AudioClip sound;
	public AudioClip dataStreamSound;
	
    private int currentIndex = 0;
    private GUIText textObj = null;
    private bool ready = false;
    private float intervall = 0.05f;
    private float timeLast = 0;
    private string savedText = "";

    void Start()
    {
        OnSetText("");
        animation.Play();
        Invoke("InvokePlayStartSound", 0.5f);
    }

    private void OnSetText(string text)
    {
        savedText = text;
        currentIndex = 0;
        if (ready)
        {
            ready = false;
        }

        if (IsInvoking("InvokeEndConversation"))
        {
            CancelInvoke("InvokeEndConversation");
        }

        if (textObj == null)
        {
            #if UNITY_2_8
            textObj = ((Transform) transform.Find("InfoText")).guiText;
#else
	        textObj = (GUIText)transform.Find("InfoText").GetComponent(typeof(GUIText));
#endif
        }
        textObj.text = "";
    }

    void Update()
    {
        if (ready)
        {
            return;
        }

        if ((Time.time - timeLast) > intervall)
        {
            timeLast = Time.time;
            if (currentIndex < savedText.Length)
            {
                if (savedText[currentIndex] == '§')
                {
                    timeLast = timeLast + 0.5f;
                    currentIndex++;
                    return;
                }
                else if (savedText[currentIndex] == '$')
                {
                    string s = textObj.text;
                    textObj.text = "";
                    for (int i = 0; i < s.Length - 1; i++)
                    {
                        char c = s[i];
                        #if UNITY_2_8
                        textObj.text = textObj.text + c;
#else
	                    textObj.text = textObj.text + c;
#endif
                    }

                    SoundController.GetInstance().PlaySound("sound61");
                    currentIndex++;
                    return;

                }
                else
                {
                    if (currentIndex % 2 == 0)
                    {
                        SoundController.GetInstance().PlaySound("sound61");
                    }
					#if UNITY_2_8
                    textObj.text = textObj.text + savedText[currentIndex];
#else
	                textObj.text = textObj.text + savedText[currentIndex];
#endif
                }

                currentIndex++;
            }
            else
            {
                ready = true;
            }
        }
    }

    private void InvokePlayStartSound()
    {
        SoundController.GetInstance().PlaySound("GovernmentPopup");
    }

    private void InvokeEndConversation()
    {
        animation["VillainPopup"].normalizedTime = 1.0f;
        animation["VillainPopup"].speed = -2.0f;
        animation.Play();
        audio.pitch = 0.5f;
        SoundController.GetInstance().PlaySound("GovernmentPopup");
        ready = true;
        Destroy(transform.parent.gameObject, 2.5f);
    }


}

using UnityEngine;
using System.Collections.Generic;

public class MainMenuCredits : MonoBehaviour
{
	float timePerSlide = 5f;
	public List<Transform> slides = new List<Transform>();
	
	// debug option
	public bool debug = true;

	void Awake()
	{
		// assure to be always active
		DontDestroyOnLoad(transform.root);
		
		// translate slides deeper
		GUIGlobal.TranslateForeground(transform.root);
			
		// init some textures
		Texture2D origTexture 	= (Texture2D)ResourceManager.GetInstance().GetResource("Textures/GUI/Common/BtnHigh", typeof(Texture2D));
		Texture2D overTexture 	= (Texture2D)ResourceManager.GetInstance().GetResource("Textures/GUI/Common/BtnHighOver", typeof(Texture2D));
	
		// back btn
		MainMenuButton mb = (MainMenuButton)transform.Find("BackBtn").gameObject.GetComponent(typeof(MainMenuButton));
		mb.origTexture = origTexture;
		mb.overTexture = overTexture;
	}
	
	void Start()
	{
		// start menu
		if(!debug)
			Proceed(0);
	}

	void OnBackBtnDown()
	{
		// destroy credits GUI after fadeout
		if(!IsInvoking("InvokeDestroyPrefab"))
			Invoke("InvokeDestroyPrefab", 0.5f);
		
		// give credits finish
		SendMessage("OnSetFade", false);
		
		// block other btns
		transform.parent.gameObject.BroadcastMessage("OnBlockGUI", true);
	}
	
	void InvokeDestroyPrefab()
	{
		Destroy(transform.root.gameObject);
	}
	
	void Proceed(int index)
	{
		// hide all slides
		transform.Find("Content").gameObject.SetActiveRecursively(false);
		transform.Find("Content").gameObject.active = true;
		
		// activate slide
		slides[index].gameObject.SetActiveRecursively(true);
		
		// schedule the next slide and proceed index
		if((index = index + 1) < slides.Count)
			Invoke("InvokeSlide" + index, timePerSlide);
		else
		{
			// schedule slide0 after finish
			Invoke("InvokeSlide0", timePerSlide);
			
			// notify all objects
			foreach(GameObject go in FindObjectsOfType(typeof(GameObject)))
			{
				go.SendMessage("OnUserLookedCredits", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	void InvokeSlide0()	{	Proceed(0);	}
	void InvokeSlide1()	{	Proceed(1);	}
	void InvokeSlide2()	{	Proceed(2);	}
	void InvokeSlide3()	{	Proceed(3);	}
	void InvokeSlide4()	{	Proceed(4);	}
}

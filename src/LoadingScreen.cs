using UnityEngine;

public class LoadingScreen : MonoBehaviour 
{
	void Awake()
	{
		// assure to be always active
		DontDestroyOnLoad(transform.root);
	}
	
	void Start()
	{
		// apply localisation if available
		if(Locale.GetInstance() != null)
			guiText.text = Locale.GetInstance().GetValue("LOADING");
	}
	
	void OnDestroyLoadingScreen(float time)
	{
		transform.root.BroadcastMessage("OnSetFade", false);
		
		// destroy loading screen after a set time
		Destroy(transform.root.gameObject, time);
	}

	void OnGameStarted()
	{
		// destroy loading screen after a set time
		OnDestroyLoadingScreen(1);
	}
}

using UnityEngine;

public class MainMenuAskUser : MonoBehaviour
{
	void Awake()
	{
		// assure to be always active
		DontDestroyOnLoad(transform.root);
		
		// translate slides deeper
		GUIGlobal.TranslateForeground(transform.parent);
		
		// init some textures
		Texture2D origTexture 	= (Texture2D)ResourceManager.GetInstance().GetResource("Textures/GUI/Common/BtnHigh", typeof(Texture2D));
		Texture2D overTexture 	= (Texture2D)ResourceManager.GetInstance().GetResource("Textures/GUI/Common/BtnHighOver", typeof(Texture2D));
		
		// back btn
		MainMenuButton mb = (MainMenuButton)transform.Find("BackBtn").gameObject.GetComponent(typeof(MainMenuButton));
		mb.origTexture = origTexture;
		mb.overTexture = overTexture;
		
		// yes btn
		mb = (MainMenuButton)transform.Find("YesBtn").gameObject.GetComponent(typeof(MainMenuButton));
		mb.origTexture = origTexture;
		mb.overTexture = overTexture;
	}
	
	void OnYesBtnDown()
	{
		// just send the fade out
		SendMessage("OnSetFade", false);
	}
	
	void OnBackBtnDown()
	{
		SendMessage("OnSetFade", false);
	}
}

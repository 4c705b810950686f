/*
 * Shows a popup that survives scene loads, with an info label and an exit button. OnSetInfo sets
 * the label and OnSetExitMessage sets a message name. OnBackBtnDown fades the popup and schedules
 * InvokeDestroyPrefab half a second later. That method sends the stored message to every active
 * GameObject, if one was set, and then destroys the popup's root.
 */
using UnityEngine;


public class MainMenuPopup : MonoBehaviour {
	public Material	fontMaterial;
	/// <summary>
	/// Message name sent to all GameObjects on close; the empty default means nothing is sent.
	/// </summary>
	string			strSendToAllGOs = "";
	
	
	/*************************************************************************
	*************************************************************************/

	void	Awake () 
	{
		Object.DontDestroyOnLoad(transform.root);
		
		GUIGlobal.TranslateForeground(transform.root);

		// prepare resources
		Texture2D texMiddleNorm		= (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Common/BtnMiddle", typeof(Texture2D));
		Texture2D texMiddleOver		= (Texture2D) ResourceManager.GetInstance().GetResource("Textures/GUI/Common/BtnMiddleOver", typeof(Texture2D));
		
		// prepare button textures
		MainMenuButton		mainMenuButton;
		
		// exit button
		mainMenuButton = (MainMenuButton) transform.Find("BtnExit").gameObject.GetComponent(typeof(MainMenuButton));
		mainMenuButton.origTexture = texMiddleNorm;
		mainMenuButton.overTexture = texMiddleOver;
	}
	
	
	/*************************************************************************
	*************************************************************************/

	void	Start () 
	{
		// Pushes the public font material to every child, where MainMenuText components apply it
		// through OnSetFontMaterial.
		BroadcastMessage("OnSetFontMaterial", fontMaterial);
	}
	

	/*************************************************************************
	*************************************************************************/

	void	OnSetInfo(string info)
	{
		transform.Find("Info").guiText.text = info;
	}
	

	/*************************************************************************
	*************************************************************************/

	void	OnSetExitMessage(string msg)
	{
		strSendToAllGOs = msg;
	}
	

	/*************************************************************************
	*************************************************************************/

	void	OnBackBtnDown()
	{
		// Invoke's delay runs on scaled game time, so it stretches with Time.timeScale and does
		// not fire while the scale is 0.
		SendMessage("OnSetFade", false);
		
		// hide ourself
		Invoke("InvokeDestroyPrefab", 0.5f);
	}
	


	/*************************************************************************
	*************************************************************************/

	void	InvokeDestroyPrefab()
	{
		if (strSendToAllGOs != "")
		{
			GameObject		curGO;
			// FindObjectsOfType returns only active objects, and DontRequireReceiver stops objects
			// without a matching method from raising errors.
			Object[]		tempGOs = Object.FindObjectsOfType(typeof(GameObject));
			
			for (int i=0; i<tempGOs.Length; i++)
			{
				curGO = (GameObject) tempGOs[i];
				curGO.SendMessage(strSendToAllGOs, SendMessageOptions.DontRequireReceiver);
			}
		}
		
		Object.Destroy(transform.root.gameObject);
	}
	
}

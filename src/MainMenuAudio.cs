/*
 * Plays hover, leave and click sounds for a GUI button by polling, every tenth of a second,
 * whether the mouse lies in its GUITexture rect or, lacking one, its GUIText rect. Each change of
 * state triggers at most one sound, and OnBlockGUI silences everything.
 */
using UnityEngine;

public class MainMenuAudio : MonoBehaviour
{
	float timeLastUpdate = Time.time;
	float timeUpdateIntervall = 0.1f;

	bool bOnOutSound = false;
	bool bOnOverPlayed = false;
	bool bOnOutPlayed = false;

	public bool bOnOverSound = true;
	public bool bOnDownSound = true;
	
	bool blocked = false;
	
	void Update ()
	{
		if(blocked)
			return;
		
		// check interval
		if(Time.time - timeLastUpdate > timeUpdateIntervall)
		{
			// save time
			timeLastUpdate = Time.time;
			
			// check for GUIText or GUITexture
			Rect mainMenuBtnRect = (guiTexture ? guiTexture.GetScreenRect() : guiText.GetScreenRect());
			
			// check if the button rect contains the current mouse position
			if(mainMenuBtnRect.Contains(Input.mousePosition))
			{
				// The two flags latch, so a sound fires only when the mouse crosses between inside
				// and outside; because both start false, the first poll always counts as a change.
				if(!bOnOverPlayed)
				{
					PlayOverSound();
					bOnOverPlayed = true;
					bOnOutPlayed = false;
				}
			}
			else
			{
				if(!bOnOutPlayed)
				{
					PlayOutSound();
					bOnOverPlayed = false;
					bOnOutPlayed = true;
				}
			}
		}
	}

	void PlayOverSound()
	{
		if(blocked)
			return;
		
		if(bOnOverSound)
			SoundController.GetInstance().PlaySound("BtnOnOver");
	}

	void PlayOutSound()
	{
		if(blocked)
			return;
		
		if(bOnOutSound)
			SoundController.GetInstance().PlaySound("BtnOnOut");
	}

	void OnDown()
	{
		if(blocked)
			return;
		
		if(bOnDownSound)
			SoundController.GetInstance().PlaySound("BtnOnDown");
	}
	
	void OnBlockGUI(bool blocked)	{	this.blocked = blocked;		}
}

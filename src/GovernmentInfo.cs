/*
 * Types a message into the InfoText label one character every 0.05 s, with a click sound on even
 * positions, after the popup animation starts. OnSetText restarts typing with new text and cancels
 * a pending close, and InvokeEndConversation plays the popup backwards and then destroys its
 * parent.
 */
using UnityEngine;

public class GovernmentInfo : MonoBehaviour
{
	int currentIndex = 0;
	string savedText = "";
	GUIText textObj;
	bool ready = false;
	float timeLast = 0;
	float intervall = 0.05f;
	
	void Start()
	{
		OnSetText( "" );

		animation.Play();
		Invoke( "InvokePlayStartSound", 0.5f );
		
		if( Application.loadedLevelName == "Tutorial")
		{
			Transform backBtn = transform.Find("BackBtn");
			
			backBtn.gameObject.SetActiveRecursively( false );
		}
	}
	
	void OnSetText( string text )
	{
		savedText = text;
		currentIndex = 0;
		
		if( ready )
			ready = false;
		
		if( IsInvoking( "InvokeEndConversation" ) )
		{
			CancelInvoke( "InvokeEndConversation" );
		}
		
		if( textObj == null )
			textObj = transform.Find("InfoText").guiText;
		
		textObj.text = "";
	}
	
	void Update()
	{
		if( ready )
			return;
		
		if( Time.time-timeLast > intervall )
		{
			timeLast = Time.time;
			
			if( currentIndex < savedText.Length )
			{
				// A '§' is not shown; it adds 0.5 s to the wait, so the next character appears
				// after about 0.55 s.
				if( savedText[currentIndex] == '§' )
				{
					timeLast += 0.5f;
					currentIndex += 1;
					return;
				}
				
				if( currentIndex % 2 == 0 )SoundController.GetInstance().PlaySound( "sound61" );
				textObj.text += savedText[ currentIndex++ ];
			}
			else
			{
				ready = true;
			}
		}
	}

	private void InvokePlayStartSound()
	{
		SoundController.GetInstance().PlaySound( "GovernmentPopup" );
	}

	private void InvokeEndConversation()
	{
		animation["GovernmentPopup"].normalizedTime = 1.0f;
		// Starting from the last frame at speed -2 plays the popup in reverse at double speed.
		animation["GovernmentPopup"].speed = -2;
		animation.Play();
		SoundController.GetInstance().PlaySound( "GovernmentPopup" );

		ready = true;
		
		Destroy( transform.parent.gameObject, 2.5f );
	}
	
}

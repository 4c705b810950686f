using UnityEngine;

public class MainMenuTextfield : MonoBehaviour {
	public bool					isEditable = true;
	public bool					isPasswordField = false;
	public bool 				isTextArea = false;
	public bool					holdFocusIfEnterWasPressed = false;
	public string				origText = "";
	public int					maxStringLength = 20;
	
	MainMenuTextfield[]			textfields;
	bool 						onDown;
	string 						password = "";
	float						timeLastBlink;
	bool						blinked;
	float						timeBlinkIntervall = 0.3f;
	GameObject					nextTextfield;
	
	
	/*************************************************************************
	*************************************************************************/

	void	Start () 
	{
		// set error if we got no guitext
		if (guiText == null)
		{
			Debug.Log("Error: guiText is null");
		}

		guiText.text = origText;

		// check for round around, the next one should be the one nearby
		textfields = (MainMenuTextfield[])GameObject.FindObjectsOfType(typeof(MainMenuTextfield));
		
		float		shortestDistance = 1000.0f;
		nextTextfield = gameObject;
		foreach(MainMenuTextfield curTextfield in textfields)
		{
			if (curTextfield.transform.root != transform.root || curTextfield == this)
			{
				continue;
			}
			
			if (Vector3.Distance(curTextfield.transform.position, transform.position)<shortestDistance)
			{
				shortestDistance = Vector3.Distance(curTextfield.transform.position, transform.position);
				nextTextfield = curTextfield.gameObject;
			}
		}
	}
	

	/*************************************************************************
	*************************************************************************/

	void	OnDown()
	{
		onDown = true;

		// exit from all others
		if (textfields == null)
			textfields = (MainMenuTextfield[])GameObject.FindObjectsOfType(typeof(MainMenuTextfield));

		foreach(MainMenuTextfield textfield in textfields)
		{
			if (textfield != this && textfield != null)
				textfield.gameObject.SendMessage("OnExitFromTextfield");
		}
	}
	

	/*************************************************************************
	*************************************************************************/

	void	OnExitFromTextfield()
	{
		guiText.text = isPasswordField ? password : origText;
		onDown = false;
	}
	
	
	/*************************************************************************
	*************************************************************************/

	void	OnResetText()
	{
		origText = "";
		guiText.text = "";
	}
	
	
	/*************************************************************************
	*************************************************************************/

	void	Update () 
	{
		// only manipulate text if we got focus
		if (!onDown)
			return;
		
		guiText.text = origText;
		
		if (isEditable)
		{
			foreach (char newChar in Input.inputString)
			{
				switch (newChar)
				{
				case '\b':	// has backspace/delete been pressed?
					if (guiText.text.Length != 0)
					{
						guiText.text = guiText.text.Substring(0, guiText.text.Length - 1);
					}
				break;
					
				case '\r': // return pressed - we could also use Input.KeyDown(KeyCode.Return) and Input.KeyDown(KeyCode.KeypadEnter), but it's the same
					if (onDown)
					{
						if (!holdFocusIfEnterWasPressed)
							onDown = false;
							
						guiText.text = isPasswordField ? password : origText;
						return;
					}
				break;
				
				default:
					// only input valid data if we did not reach limit, always place break after that, because at the end of this if-then-block we've finished
					if (guiText.text.Length <= maxStringLength)
					{
						if (isTextArea && guiText.text.Length > 0 && (guiText.text.Length % 22) == 0)
							guiText.text += '\n';
						
						guiText.text += newChar;
					}
				
				break;
				}
			}
		}
		
		origText = guiText.text;
		
		if (Input.GetKeyDown(KeyCode.Tab))
		{
			// tab done, send OnDown message to next textfield
			Input.ResetInputAxes();
			nextTextfield.SendMessage("OnDown");
		}
		else
		{
			// display everything as * if it is a password field
			if (isPasswordField)
			{
				password = "";
				
				for (int i=0; i<guiText.text.Length; i++)
				{
					password += "*";
				}
			
				guiText.text = password;
			}
		
			// Blinking
			if (isEditable)
			{
				if (Time.time - timeLastBlink > timeBlinkIntervall)
				{
					timeLastBlink = Time.time;
					blinked = !blinked;
				}
				
				if (blinked)
					guiText.text += '.';
				else
					guiText.text += ' ';
			}
			
			// Check length
			if (guiText.text.Length > 0 && guiText.text.Length > 30)
			{
				guiText.text = guiText.text.Substring(guiText.text.Length-30, 30);
			}
		}
	}
	
}

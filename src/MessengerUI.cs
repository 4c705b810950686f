using UnityEngine;


/// <summary>
/// Turns mouse events on this object into broadcasts to the whole root, named msgToSend plus the
/// suffix "Down", "Over" or "Out". Each event can be switched off on its own, and OnBlock and
/// OnUnBlock toggle all three together.
/// </summary>
public class MessengerUI : MonoBehaviour {
	public	bool 	sendOnDown = true;
	public	bool 	sendOnOver = true;
	public	bool 	sendOnOut = true;
	public	string	msgToSend = "";
	bool 			blocked = false;
	
	
	/*************************************************************************
	*************************************************************************/

	void	OnMouseDown()
	{
		if (blocked || !sendOnDown)
			return;
			
		// Example: msgToSend "OnBackBtn" yields "OnBackBtnDown", which matches the handler name in
		// MainMenuOptions and MainMenuPopup.
		transform.root.BroadcastMessage(msgToSend+"Down", SendMessageOptions.DontRequireReceiver);
	}
	

	/*************************************************************************
	*************************************************************************/

	void	OnMouseOver()
	{
		if (blocked || !sendOnOver)
			return;

		// OnMouseOver runs every frame while the cursor stays over the object, so this broadcast
		// repeats each frame, unlike Down and Out.
		transform.root.BroadcastMessage(msgToSend+"Over", SendMessageOptions.DontRequireReceiver);
	}
	

	/*************************************************************************
	*************************************************************************/

	void	OnMouseExit()
	{
		if (blocked || !sendOnOut)
			return;

		transform.root.BroadcastMessage(msgToSend+"Out", SendMessageOptions.DontRequireReceiver);
	}
	
	
	/*************************************************************************
	*************************************************************************/

	void	OnBlock()
	{
		// Uses its own OnBlock/OnUnBlock messages rather than OnBlockGUI, so the GUI-blocking
		// broadcast from MainMenuOptions does not reach this flag.
		blocked = true;
	}
	

	/*************************************************************************
	*************************************************************************/

	void	OnUnBlock()
	{
		blocked = false;
	}
}

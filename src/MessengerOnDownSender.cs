/*
 * On OnDown, broadcasts msgToSend to the whole root hierarchy with the sender Transform as its
 * argument, unless sendOnDown is false or OnBlockGUI(true) has blocked it.
 */
using UnityEngine;


public class MessengerOnDownSender : MonoBehaviour {
	public	Transform	sender;
	public	bool		sendOnDown = true;
	public	string		msgToSend = "";
	bool				blocked = false;
	

	/*************************************************************************
	*************************************************************************/

	void	OnDown()
	{
		if (blocked)
			return;
		
		if (!sendOnDown)
			return;
		
		// Passing the Transform lets receivers tell which element fired; if sender was never
		// assigned, the argument is null.
		transform.root.BroadcastMessage(msgToSend, sender, SendMessageOptions.DontRequireReceiver);
	}
	
		
	/*************************************************************************
	*************************************************************************/

	void	OnBlockGUI(bool blocked)
	{
		this.blocked = blocked;
	}
	
}

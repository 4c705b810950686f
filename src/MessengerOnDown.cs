/*
 * On OnDown, broadcasts msgToSend without an argument to every object under the root, unless
 * sendOnDown is false or OnBlockGUI(true) has blocked it.
 */
using UnityEngine;


public class MessengerOnDown : MonoBehaviour {
	public	bool	sendOnDown = true;
	public	string	msgToSend = "";
	bool			blocked = false;
	

	/*************************************************************************
	*************************************************************************/

	void	OnDown()
	{
		if (blocked)
			return;
		
		if (!sendOnDown)
			return;
		
		// The broadcast starts at the root, so it also reaches this object and its siblings.
		transform.root.BroadcastMessage(msgToSend, SendMessageOptions.DontRequireReceiver);
	}
	
		
	/*************************************************************************
	*************************************************************************/

	void	OnBlockGUI(bool blocked)
	{
		this.blocked = blocked;
	}
	
}

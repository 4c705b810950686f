/*
 * Broadcasts msgToSend ("OutItem" by default) to the whole root hierarchy each time this object
 * receives OnOut; it cannot be blocked.
 */
using UnityEngine;


public class MessengerOnOut : MonoBehaviour {
	public string	msgToSend = "OutItem";
	
	
	/*************************************************************************
	*************************************************************************/

	void	OnOut()
	{
			transform.root.BroadcastMessage(msgToSend, SendMessageOptions.DontRequireReceiver);
	}

}

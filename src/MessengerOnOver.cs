/*
 * On OnOver, broadcasts msgToSend to the root hierarchy, either at once or after delay seconds.
 * OnOut cancels a pending delayed broadcast, so a hover shorter than the delay sends nothing.
 */
using UnityEngine;


public class MessengerOnOver : MonoBehaviour {
	public float 		delay = 0.0f;
	public	string		msgToSend = "";
	
	
	/*************************************************************************
	*************************************************************************/

	void	OnOver()
	{
		if (delay > 0.0f)
		{
			// The IsInvoking check keeps repeated OnOver messages from stacking pending calls, so
			// one hover produces at most one delayed broadcast.
			if (!IsInvoking("InvokeOnOver"))
				Invoke("InvokeOnOver", delay);
		}
		else
		{
			InvokeOnOver();
		}
	}
	

	/*************************************************************************
	*************************************************************************/

	void	OnOut()
	{
		if (IsInvoking("InvokeOnOver"))
		{
			// Only a pending delayed call can be cancelled; with delay 0 the broadcast has already
			// gone out.
			CancelInvoke("InvokeOnOver");
		}
	}
	


	/*************************************************************************
	*************************************************************************/

	void	InvokeOnOver()
	{
		transform.root.BroadcastMessage(msgToSend, SendMessageOptions.DontRequireReceiver);
	}

}

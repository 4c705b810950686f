/*
 * Holds one chat message: its sender, its text, a time value and a date string.
 */
using UnityEngine;

public class ChatContent
{
	public NetworkPlayer player = new NetworkPlayer();
	public string text;
	public float time = 0;
	public string strDateTime; // for record/playback 
}

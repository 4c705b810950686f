/*
 * Declares __ChatContent, which pairs a NetworkPlayer with text, and an empty MonoBehaviour.
 */
using UnityEngine;

public class __ChatContent{
	public NetworkPlayer player;
	public string text;
}

public class MainMenuMultiplayerLobby : MonoBehaviour {
	
}

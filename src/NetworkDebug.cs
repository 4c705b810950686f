/*
 * Keeps public RPC counters that other code increments and draws them in an on-screen box. One
 * instance survives scene loads, and GetInstance logs an error and returns null when none exists.
 */
using UnityEngine;

public class NetworkDebug : MonoBehaviour {
	private static NetworkDebug instance;
	
	public int logicSend = 0;
	public int logicReceived = 0;
	public int baseSend = 0;
	public int baseReceived = 0;
	public int warriorsReceived = 0;

	void Awake () {
		DontDestroyOnLoad(gameObject);
		// DontDestroyOnLoad already ran, so a duplicate's GameObject persists while only this
		// component is destroyed.
		if (instance != null)
		{
			Debug.LogError ("Cannot have two instances of singleton. Self destruction in 3...");
			Destroy (this);
			return;
		}
		instance = this;
	}

	public static NetworkDebug GetInstance ()
	{
		if (instance == null)
		{
			Debug.LogError ("Attempt to access instance of MonoBehaviour singleton earlier than Start or without it being attached to a GameObject.");
		}
		return instance;
	}

	void OnGUI()
	{
		// Drawing only on Repaint skips the layout and input passes OnGUI also receives.
		if(Event.current.type.Equals(EventType.Repaint)){

			int x = 20;
			int y = 40;
			GUI.Box(new Rect(20,20,180,100),"NetworkDebug(RPCs):");
			GUI.Label(new Rect(x,y,180,20),"Logic: "+logicSend+", "+logicReceived); y+=15;
			GUI.Label(new Rect(x,y,180,20),"Basis: "+baseSend+", "+baseReceived); y+=15;
			GUI.Label(new Rect(x,y,180,20),"Warriors: "+warriorsReceived); 

		}
	}
}

/*
 * Tracks one team's special on every peer. Each physics step the server checks the team's score,
 * and once it reaches specialLimit it broadcasts OnSpecialReady, which switches the particle
 * emitter on everywhere. A later left click then plays the special animation on all peers, at most
 * once.
 */
using UnityEngine;

public class SpecialLogic : MonoBehaviour {
	
	public Transform mouseSelector;
	public bool specialReady; 
	public bool specialAlreadyUsed;
	public Transform buttonPrefab;
	public Transform particle;
	private ParticleEmitter emitPart;
	private Transform button;	
	public int teamNumber = -1;
	public bool specialCheck = true;	
	private int specialLimit = 20000;
	
	void OnSetTeam(int teamNumber) {
		this.teamNumber = teamNumber;
		}
	
	void Awake()
	{
		networkView.group = (int)GameNetworkGroup.PRELOAD;
		
		// The mouse selector is configured only through SendMessage, so its script must handle
		// these four messages.
		Transform t = (Transform)Instantiate(mouseSelector, transform.position, transform.rotation);
		GameObject temp = t.gameObject;
		temp.SendMessage("OnSetTarget", transform);
		temp.SendMessage("OnSetScale", new Vector2(0.15f,0.15f));
		temp.SendMessage("OnSetOffset", new Vector2(-12.0f,20.0f));
		temp.SendMessage("OnSetDepth", 2.0f);
	}
	
	void OnPlayerMouseClickLeft() {
		if (specialReady && !specialAlreadyUsed) {
			// Set before sending, so repeated clicks cannot fire the special twice from this peer.
			specialAlreadyUsed = true;
			networkView.RPC("OnSpecialGoRPC", RPCMode.All);		
		}
	}
	
	void Start () {		
		emitPart = (ParticleEmitter)particle.gameObject.GetComponent(typeof(ParticleEmitter));
    	emitPart.emit = false;		
	
	} 
	
	void FixedUpdate () {
		if(!Network.isServer) return;
		if (specialAlreadyUsed) return;
		if (!specialCheck) return;	
		
		PlayerInfo player = GameLogic.GetInstance().GetPlayer(teamNumber);
		if (player == null) return;
		
		if (player.scores >= specialLimit) {
			// Cleared before the RPC so the ready message is sent only once.
			specialCheck = false;
			networkView.RPC("OnSpecialReady", RPCMode.All);			
		}
	}
	
	[RPC]
	void OnSpecialReady() {
		specialReady = true;		
    	emitPart.emit = true;			
	}

	[RPC]
	 void OnSpecialGoRPC() 
	{		
		animation.CrossFade("SpecialAnimation");
	}
}

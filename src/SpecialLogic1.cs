/*
 * Lets the local player fire a team special through a button that is created only on the server.
 * If the score meets specialLimit, the click plays the animation on every peer, sends
 * OnUserUsedSpecial to every GameObject, raises the limit and blocks reuse for 30 seconds.
 * Otherwise it turns the emitter off.
 */
using UnityEngine;

public class SpecialLogic1 : MonoBehaviour {
	
	public GameObject teamBase;
	public Transform buttonPrefab;
	public Transform particle;
	
	public int specialLimit = 20000; 
	private ParticleEmitter emitPart;	
	private int initialSpecialLimit;
	private int multiplier = 1;	
	private int teamNumber;
	private bool allowedToUseSpecial = true;
	
	private Transform button;
	
	void Awake()
	{
		networkView.group = (int)GameNetworkGroup.PRELOAD;
	}
	
	void Start () {		
		emitPart = (ParticleEmitter)particle.gameObject.GetComponent(typeof(ParticleEmitter));
    	emitPart.emit = false;		

		if (Network.isServer) {
			button = (Transform)Instantiate(buttonPrefab, buttonPrefab.transform.position, buttonPrefab.transform.rotation);
			button.parent = gameObject.transform;
		}
   }
	  
	void OnMouseClickSpecial () {
		if (!allowedToUseSpecial) return;
		
		PlayerInfo player = GameLogic.GetInstance().GetPlayer();
		if (player == null) return;
				
		if (player.scores >= specialLimit) {
			allowedToUseSpecial = false; 
			emitPart.emit = true;
			// multiplier is pre-incremented, so with a base of 20000 the limit goes 20000, 60000,
			// 120000.
			specialLimit += (++multiplier)*initialSpecialLimit;			
			networkView.RPC("OnSpecialGoRPC", RPCMode.All);			
			Invoke("FreeSpecial", 30.0f);			
			
			GameObject[] gos = (GameObject[]) FindObjectsOfType(typeof(GameObject));
			foreach(GameObject go in gos){
			go.SendMessage("OnUserUsedSpecial",SendMessageOptions.DontRequireReceiver);
			} 
		}
		else {
		    emitPart.emit = false;
		}
	}
		
	[RPC]
	void OnSpecialGoRPC() 
	{		
		animation.CrossFade("SpecialAnimation");
	}
	
	void FreeSpecial() {
		allowedToUseSpecial = true;
	}		
	
	void OnSetSpecialLimit(int specialLimit) {
		initialSpecialLimit = specialLimit;
		this.specialLimit = specialLimit;		
	}
	
	[RPC]
	void RPCSetSpecialLimit(int specialLimit) 
	{		
		// Reaches this object and its children, so each one's limit and base are reset together.
		BroadcastMessage("OnSetSpecialLimit", specialLimit);
	}
	
}

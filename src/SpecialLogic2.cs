/*
 * Same special flow as for the other team, but the button is created only on clients. A click
 * whose score meets specialLimit plays the animation on every peer, notifies every GameObject,
 * raises the limit and locks the special for 30 seconds.
 */
using UnityEngine;

public class SpecialLogic2 : MonoBehaviour {	
	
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

	if (Network.isClient) 
	{
		button = (Transform)Instantiate(buttonPrefab, buttonPrefab.transform.position, buttonPrefab.transform.rotation);
		button.parent = gameObject.transform;
	}
   }
	  
	void OnMouseClickSpecial () {
		// Cleared on use and restored only by FreeSpecial, which is invoked 30 seconds later.
		if (!allowedToUseSpecial) return;
		
		PlayerInfo player = GameLogic.GetInstance().GetPlayer();
		if (player == null) return;
		
		if (player.scores >= specialLimit) {
			allowedToUseSpecial = false; 
			emitPart.emit = true;
			// The first raise adds twice the base, so a 20000 limit becomes 60000; the next use
			// adds three times the base.
			specialLimit += (++multiplier)*initialSpecialLimit;
			Debug.Log ("multiplier:" + multiplier  + ", initialSpecialLimit:" +  initialSpecialLimit);
			networkView.RPC("OnSpecialGoRPC", RPCMode.All);
			
			Invoke("FreeSpecial", 30.0f);			

			GameObject[] gos = (GameObject[]) FindObjectsOfType(typeof(GameObject));
			foreach (GameObject go in gos) {
				go.SendMessage("OnUserUsedSpecial", SendMessageOptions.DontRequireReceiver);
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
	
	/// <summary>
	/// The base amount is kept separately so later raises are multiples of it, not of the current
	/// limit.
	/// </summary>
	void OnSetSpecialLimit(int specialLimit) {
		initialSpecialLimit = specialLimit;
		this.specialLimit = specialLimit;		
	}
	
	[RPC]
	void RPCSetSpecialLimit(int specialLimit) 
	{		
		BroadcastMessage("OnSetSpecialLimit", specialLimit);
	}
	
}

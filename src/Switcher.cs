/*
 * Switches which of two exit portals is active. A click is sent to all peers as OnSwitchRPC, but
 * only while the teleport animation is reported as stopped. Each peer then flips portalActive,
 * changes the animation clip and end flap, gives the active portal's glow its original color and
 * turns the other black, and sends portalMain the new active exit.
 */
using UnityEngine;

public class Switcher : MonoBehaviour 
{
	public Transform portalMain;
	public Transform portal1;
	public Transform portal2;
	
	public Transform teleport;
	
	public Transform flap1;
	public Transform flap2;
	
	public Transform teleportParticle;
	
	Transform portalActive;
	
	Portal portalComponent;	
	
	Animation animComponent;
	
	public int teamNumber = -1;
	
	TeleportAnimEventsDouble events;
	
	GlowCustomEffect effect1, effect2;
	
	Color oldColor;

	
	private bool isAnimationStoped = true;
	
	void Awake () 
	{				
		networkView.group = 31;
	}
	
	void Start ()
	{
		events = (TeleportAnimEventsDouble)teleport.GetComponent(typeof(TeleportAnimEventsDouble));
		animComponent = teleport.animation;
		effect1 = (GlowCustomEffect)portal1.GetComponentInChildren(typeof(GlowCustomEffect));
		effect2 = (GlowCustomEffect)portal2.GetComponentInChildren(typeof(GlowCustomEffect));
		// portal1's starting glow color is kept and reused for whichever portal is active.
		oldColor = effect1.color;
		// Start begins with portal1 active, so the first switch selects portal2.
		portalActive = portal1;
	}
		
	void OnSwitch ()
	{
		if ( portalActive == portal1 )
		{
			portalActive = portal2;
			events.endFlap = flap2;
			
			animComponent.clip = animComponent[ "RobotTeleportDoubleIn2" ].clip;
			
			effect2.color = oldColor;
			effect1.color = Color.black;
			
		}		
		else 
		{
			portalActive = portal1;
			events.endFlap = flap1;
			
			animComponent.clip = animComponent[ "RobotTeleportDoubleIn1" ].clip;			
			
			effect1.color = oldColor;
			effect2.color = Color.black;
		} 			
		
		// portalMain gets this as OnSetPortalActive, which matches the Transform to choose its
		// destination.
		portalMain.SendMessage ( "OnSetPortalActive", portalActive );
	}
	
	void OnMouseClickSwitcher () 
	{
		if ( isAnimationStoped ) 
		{
			networkView.RPC ( "OnSwitchRPC", RPCMode.All );
		}		
	}
	
	/// <summary>
	/// Sent when the animation stops or starts; a click is ignored while this is false.
	/// </summary>
	void OnAnimationStoped ( bool stoped ) 
	{
		isAnimationStoped = stoped;
	}
	
	[RPC]
	void OnSwitchRPC ( ) 
	{
		OnSwitch ();
		
		BroadcastMessage ( "OnPlaySwitch" );
	}
}

/*
 * Plays the Teleportation clip at triple speed on each OnPortaled and holds it on its last frame.
 * Its event hooks are relayed as broadcasts over this hierarchy, except that the flap-closing
 * message goes to the assigned endFlap hierarchy instead.
 */
using UnityEngine;

public class TeleportAnimEventsDouble : MonoBehaviour
{
	public Transform endFlap;
	
	void Start ()
	{
		animation["Teleportation"].speed = 3;
		animation["Teleportation"].wrapMode = WrapMode.ClampForever;
	}
	
	void OnPortaled()
	{
		animation.Stop();
		animation.Play( "Teleportation" );
	}
	
	void OnFirstFlapsAnim() {
		gameObject.BroadcastMessage("OnBeginFlapsAnim");
	}
	
	void OnSecondFlapsAnim() {
		endFlap.BroadcastMessage("OnEndFlapsAnim");
	}
	
	void OnTeleportParticle() {
		gameObject.BroadcastMessage("OnParticleGo");
	}
	
	void OnEmitEffectBegin() {
		gameObject.BroadcastMessage("OnEmitEffect");
	}
	
	void OnEmitEffectEndEvent() {
		gameObject.BroadcastMessage("OnEmitEffectEnd");
	}
}

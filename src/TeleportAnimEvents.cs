/*
 * Plays the Teleportation clip at triple speed each time OnPortaled arrives, holding it on its
 * last frame. Its event hooks are relayed as broadcasts to this object and its children.
 */
using UnityEngine;

public class TeleportAnimEvents : MonoBehaviour
{
	void Start ()
	{
		animation["Teleportation"].speed = 3;
		animation["Teleportation"].wrapMode = WrapMode.ClampForever;
	}
	
	void OnPortaled()
	{
		// Stop first so that a repeat portal restarts the clip from its beginning.
		animation.Stop();
		animation.Play( "Teleportation" );
	}
	
	void OnFirstFlapsAnim() {
		gameObject.BroadcastMessage("OnBeginFlapsAnim");
	}
	
	void OnSecondFlapsAnim() {
		gameObject.BroadcastMessage("OnEndFlapsAnim");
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

/*
 * Emits particles for a quarter second whenever OnEmitEffectEnd is received.
 */
using UnityEngine;

public class TeleportEmitLogicEnd : MonoBehaviour
{
	void OnEmitEffectEnd() {

		particleEmitter.emit = true;
		Invoke( "StopEmit", 0.25f );
	}
	
	void StopEmit() {
		particleEmitter.emit = false;
	}
}

/*
 * Emits particles for a quarter second each time OnEmitEffect is received.
 */
using UnityEngine;

public class TeleportEmitLogic : MonoBehaviour
{
	void OnEmitEffect() {

		particleEmitter.emit = true;
		Invoke( "StopEmit", 0.25f );
	}
	
	void StopEmit() {
		particleEmitter.emit = false;
	}
}

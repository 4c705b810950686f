/*
 * Keeps its renderer and emitter off from start, switching both on with OnBegin and off with
 * OnEnd.
 */
using UnityEngine;

public class TeleportParticleLongEvents : MonoBehaviour
{
	void OnBegin () {
		renderer.enabled = true;
		particleEmitter.emit = true;
	}
	
	void OnEnd () {
		renderer.enabled = false;
		particleEmitter.emit = false;
	}
	
	void Start ()
	{
		renderer.enabled = false;
		particleEmitter.emit = false;
	}
}

/*
 * Starts hidden and silent; OnBegin shows the renderer and emits particles, and OnEnd turns both
 * off.
 */
using UnityEngine;

public class TeleportParticleShotEvents : MonoBehaviour
{
	void OnBegin ()
	{
		renderer.enabled = true;
		particleEmitter.emit = true;
	}
	
	void OnEnd ()
	{
		renderer.enabled = false;
		particleEmitter.emit = false;
	}
	
	void Start ()
	{
		renderer.enabled = false;
		particleEmitter.emit = false;
	}
}

/*
 * Stops the attached particle emitter half a second after start, leaving a brief burst.
 */
using UnityEngine;

public class OneShotWave : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		Invoke("StopEmit", 0.5f);
	}
	
	private void StopEmit()
	{
		particleEmitter.emit = false;
	}
}

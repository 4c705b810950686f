/*
 * Emits particles for 0.3 seconds per OnWaveGo, ignoring the flag.
 */
using UnityEngine;

public class PistolWave : MonoBehaviour
{	
	void OnWaveGo( bool isWave )
	{
		particleEmitter.emit = true;
		Invoke( "EmitOff", 0.3f );
	}
	
	void EmitOff()
	{
		particleEmitter.emit = false;
	}
}

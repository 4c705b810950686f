/*
 * Emits particles for half a second per OnWaveGo, whatever the flag.
 */
using UnityEngine;

public class MinezookaWave : MonoBehaviour
{	
	void OnWaveGo( bool isWave )
	{
		particleEmitter.emit = true;
		Invoke( "EmitOff", 0.5f );
	}
	
	void EmitOff()
	{
		particleEmitter.emit = false;
	}
}

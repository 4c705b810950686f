/*
 * Emits particles for half a second per OnWaveGo; the flag is ignored.
 */
using UnityEngine;

public class IceBallWave : MonoBehaviour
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

/*
 * Emits particles for half a second on each OnWaveGo; the flag is unused.
 */
using UnityEngine;

public class ShotgunWave : MonoBehaviour
{
	ParticleRenderer particleRender;
	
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

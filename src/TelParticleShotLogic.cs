/*
 * On OnParticleGo, plays the RobotTeleportShotPipe clip at triple speed.
 */
using UnityEngine;

public class TelParticleShotLogic : MonoBehaviour
{	
	void OnParticleGo()
	{
		animation["RobotTeleportShotPipe"].speed = 3;
		animation.Play( "RobotTeleportShotPipe" );
	}
}

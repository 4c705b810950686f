/*
 * Turns on particle emission on its own emitter as soon as it starts.
 */
using UnityEngine;

public class FireRobot : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		particleEmitter.emit = true;
	}
}

/*
 * On OnParticleGo, plays the default animation clip at triple speed.
 */
using UnityEngine;

public class TelParticleLongLogic : MonoBehaviour
{	
	void OnParticleGo()
	{
		animation[animation.clip.name].speed = 3;
		animation.Play();
	}
}

/*
 * invokeTime seconds after start, cross-fades to the CrystalOut animation and plays the
 * CrystalOut1 sound.
 */
using UnityEngine;

public class Timing : MonoBehaviour
{	
	public float invokeTime;

	// Use this for initialization
	void Start()
	{
		Invoke( "PlayAnimation", invokeTime );
	}

	void PlayAnimation()
	{
		animation.CrossFade( "CrystalOut" );
		SoundController.GetInstance().PlaySound( "CrystalOut1" );
	}
}

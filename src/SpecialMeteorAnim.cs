/*
 * Meteor special attack effects: StartEmitLParticles spawns the meteor prefab at its stored pose
 * and PlayBackgroundSound plays the backing sound. PostExplose stops the special animation and
 * removes the meteors 9.5 seconds later.
 */
using UnityEngine;

public class SpecialMeteorAnim : MonoBehaviour
{
	public Transform specialExplodePrefab1;
	Transform meteors;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void StartEmitLParticles ()
	{
		meteors =
			(Transform)Instantiate(
				specialExplodePrefab1, 
				specialExplodePrefab1.position, 
				specialExplodePrefab1.rotation );
	}
	
	void StartLightningShoot ()
	{
		
	}
	
	void Explode ()
	{

	}
	
	void PostExplose ()
	{
		Invoke( "InvokeDestroy", 9.5f );
		animation.Stop( "SpecialAnimation" );
	}
	
	void InvokeDestroy ()
	{
		Destroy( meteors.gameObject );
	}
	
	void PlayBackgroundSound ()
	{
		SoundController.GetInstance().PlaySound( "MeteorBacksound" );
	}
}

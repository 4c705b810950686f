/*
 * Spawns the crystal special attack effects. PlayBackgroundSound creates the smoke and plays its
 * sound, and StartEmitLParticles creates the crystal burst at the prefab's own stored pose.
 * PostExplose stops the special animation and destroys both spawned objects 1.5 seconds later.
 */
using UnityEngine;

public class SpecialCrystalAnim : MonoBehaviour
{
	public Transform specialExplodePrefab1;
	public Transform crystalSmokePrefab;
	Transform crystals;
	Transform crystalSmoke;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void StartEmitLParticles ()
	{
		crystals =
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
		Invoke( "InvokeDestroy", 1.5f );
		animation.Stop( "SpecialAnimation" );
	}
	
	void InvokeDestroy ()
	{
		// Both the burst and the smoke must already have been spawned when this runs.
		Destroy( crystals.gameObject );
		Destroy( crystalSmoke.gameObject );
	}
	
	void PlayBackgroundSound ()
	{
		crystalSmoke =
			(Transform)Instantiate(
				crystalSmokePrefab,
				crystalSmokePrefab.position,
				crystalSmokePrefab.rotation );
		SoundController.GetInstance().PlaySound( "CrystalOut" );
	}
}

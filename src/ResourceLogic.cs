/*
 * Runs a collectable barrel: OnCollecting records the collecting shooter's attack data, and each
 * frame while that shooter exists the barrel sinks and streams particles toward it. If the shooter
 * is gone mid-collection, ResetResource restores the start position, the idle particles and the
 * layer. OnCollected credits stats to the local player when the teams match, and only the server
 * pays the team and destroys the networked barrel.
 */
using UnityEngine;

public class ResourceLogic : MonoBehaviour
{
	ParticleEmitter	emitPart;
	float resourceHeight = 1.5f;
	float reloadTime = 2.0f;
	int recyclingQuality = 20;
	AttackTarget attackTarget;
	bool bCurrentlyRecycling = false;
	Vector3 startPosition;
	int visibleLayer;
	
	void Awake()
	{
		networkView.group = 31;
	}
	
	// Use this for initialization
	void Start ()
	{
		emitPart = (ParticleEmitter)GetComponentInChildren( typeof(ParticleEmitter) );
		visibleLayer = gameObject.layer;
	}
	
	void OnSetRecycleSpeed( float reloadTime )
	{
		this.reloadTime = reloadTime;
	}
	
	void OnSetRecycleQuality( int recyclingQuality )
	{
		this.recyclingQuality = recyclingQuality;
	}

	void OnCollecting( AttackTarget attackTarget )
	{
		this.attackTarget = attackTarget;
		startPosition = transform.position;
		// Layer 31 holds while collecting; Start saved the original layer so ResetResource can put
		// it back.
		gameObject.layer = 31;
		bCurrentlyRecycling = true;
	}
	
	void OnCollected()
	{
		bCurrentlyRecycling = false;
		if ( GameLogic.GetInstance().GetPlayer().teamNumber == attackTarget.teamNumber )
		{
			UserStatistics.GetInstance().AddStatInt( "SumBarrelsCollected", 1 );
			UserStatistics.GetInstance().AddStatInt( "CurrentBarrelsCollected", 1 );
			UserStatistics.GetInstance().AddStatInt( "SumMoney", recyclingQuality );
			UserStatistics.GetInstance().AddStatInt( "CurrentMoney", recyclingQuality );
		}
		if ( !Network.isServer ) return;
		GameLogic.GetInstance().AddMoney( attackTarget.teamNumber, recyclingQuality );
		Network.Destroy( gameObject );
	}
	
	// Update is called once per frame
	void Update ()
	{
		if ( attackTarget != null && attackTarget.shooter )
		{
			Vector3 velocity = ( attackTarget.shooter.position - transform.position ).normalized;
			// The direction is unit length, so the particle speed equals the gap to the shooter.
			emitPart.worldVelocity = velocity * Vector3.Distance( 
				attackTarget.shooter.position, transform.position );
			emitPart.minEmission = 100;
			emitPart.maxEmission = 100;
			emitPart.minEnergy = 1;
			emitPart.maxEnergy = 1;
			// Drops resourceHeight over reloadTime: with 1.5 and 2.0 the barrel sinks 0.75 units
			// per second.
			float jumpHeight = transform.position.y - resourceHeight / reloadTime * Time.deltaTime ;
			transform.position = new Vector3( transform.position.x, jumpHeight, transform.position.z );
		}
		else if ( bCurrentlyRecycling )
		{
			ResetResource();
		}
	}
	
	void ResetResource()
	{
		transform.position = startPosition;
		emitPart.worldVelocity = Vector3.up;
		emitPart.minEmission = 10;
		emitPart.maxEmission = 10;
		emitPart.minEnergy = 0.7f;
		emitPart.maxEnergy = 0.7f;
		gameObject.layer = visibleLayer;
		bCurrentlyRecycling = false;
	}
}

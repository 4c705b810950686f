/*
 * A networked mine that arms on touching the ground or bridge collider. On a later overlap with a
 * layer-11 object not on the shooter's team, it sends that object the attack data and spawns an
 * explosion, and the server then has the mine destroyed on every peer.
 */
using UnityEngine;

public class Mine : MonoBehaviour
{
	public GameObject explosion;
	
	AttackTarget	attackTarget;
	bool			activated = false;
	bool			destroyed = false;
	string			lastTag = "";
	/// <summary>
	/// This is compared directly to the layer number and is not used as a bit mask.
	/// </summary>
	int				robotLayer = 11;
	
	void Awake()
	{
		networkView.group = 31;
	}
	
	void OnSetAttackStruct( AttackTarget attackTarget )
	{
		this.attackTarget = attackTarget;
		if ( attackTarget.shooter != null )
		{
			lastTag = attackTarget.shooter.tag;
		}
	}
	
	void OnTriggerStay ( Collider other )
	{
		if ( destroyed ) return;
		if ( other == null ) return;
		if ( other.name == "GroundCollider" || other.name == "BridgeCollider" )
		{
			rigidbody.isKinematic = true;
			activated = true;
		}
		if ( !activated ) return;
		if ( other.gameObject.layer != robotLayer ) return;
		// Same-tag targets are skipped only for these two team tags, so any other shooter tag hits
		// everyone.
		if ( lastTag == "Warrior_Team" && other.transform.tag == "Warrior_Team") return;
		if ( lastTag == "Warrior_Opponent" && other.transform.tag == "Warrior_Opponent" ) return;
		other.gameObject.SendMessage( "OnHit", attackTarget, 
			SendMessageOptions.DontRequireReceiver );
		GameObject explode = (GameObject)Instantiate( explosion, transform.position, 
			transform.rotation );
		explode.SendMessage( "Explode" );
		destroyed = true;
		if ( Network.isServer ) networkView.RPC( "DestroyMine", RPCMode.All );
	}
	
	[RPC]
	void DestroyMine()
	{
		Destroy( gameObject );
	}
}

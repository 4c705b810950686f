/*
 * Fires mines at the current target each time the reload runs out during an attack. The server
 * chooses a network view ID and sends a SpawnMine RPC to every peer with the owner, the ID, the
 * direction and the muzzle pose. The spawned mine is later passed back through OnSetLastMine to
 * receive this weapon's damage and Mine type.
 */
using UnityEngine;

public class MinezookaLogic : MonoBehaviour {
	public Rigidbody bullet;
	public float speed;

	private AttackTarget attackTarget;
	/// <summary>
	/// Four seconds by default, until a rate message replaces it.
	/// </summary>
	private float reloadTime = 4.0f;
	private float currentTime = 999.0f;
	private float damage = 10.0f;

	void OnAttackCanon(AttackTarget attackTarget) {
		this.attackTarget = attackTarget;
	}

	void OnSetAttackRate( float rate ) {
		this.reloadTime = 1.0f / rate;
	}

	void OnSetAttackDamage(float damage) {
		this.damage = damage;
	}
	
	void OnWave(bool isWave) {
		BroadcastMessage("OnWaveGo", isWave, SendMessageOptions.DontRequireReceiver);
	}

	void Start( ) {
		ReloadAction();
	}

	void Update( ) {
		currentTime += Time.deltaTime;
		if( attackTarget.isAttack && currentTime > reloadTime ) {
			PlayAttackSound();
			AttackWithWeapon();
			ReloadAction();
			currentTime = 0.0f;
		}
	}

	void ReloadAction() {
		transform.root.BroadcastMessage("OnSetReloadTime", reloadTime, SendMessageOptions.DontRequireReceiver);
		transform.root.BroadcastMessage("OnPlayReloadAnimation", SendMessageOptions.DontRequireReceiver);
	}

	void AttackWithWeapon() {
		if( attackTarget.target ) {
			Vector3 direction = attackTarget.target.position - transform.position;
			direction.y = transform.forward.y;
			direction = direction.normalized;
			OnWave(true);
			attackTarget.damage = damage;
			attackTarget.weapon = EquipType.Mine;
			// Only the server spawns mines, so each shot creates one mine per peer; clients still
			// play the sound and reload display themselves.
			if (Network.isServer) {
				NetworkViewID nowNetworkViewID = GameLogic.GetInstance().GetNextNetworkViewID();
				transform.root.networkView.RPC("SpawnMine", RPCMode.All, Network.player, nowNetworkViewID, direction,
				                               transform.position, transform.rotation);
			}
		}
	}

	void OnSetLastMine(Transform spawnedMine) {
		// Hands the mine the damage and weapon type set by the last shot.
		spawnedMine.gameObject.SendMessage("OnSetAttackStruct", attackTarget);
	}

	void PlayAttackSound( ) {
		SoundController.GetInstance().PlaySound ("MinezookaAttack");
	}

}

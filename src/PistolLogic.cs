/*
 * Fires a pistol bullet at the current target each time the reload runs out during an attack.
 * Target, rate and damage arrive as messages. Each shot plays an additive attack animation on the
 * root and restarts the robot's reload display. It also plays a sound, then spawns a bullet aimed
 * at the target and gives it the damage and Pistole weapon type.
 */
using UnityEngine;

public class PistolLogic : MonoBehaviour {

	public Rigidbody bullet;
	public float speed;

	private AttackTarget attackTarget;
	private float reloadTime = 1.0f;
	/// <summary>
	/// Set high so the first shot fires as soon as an attack begins.
	/// </summary>
	private float currentTime = 999.0f;
	private float damage = 10.0f;

	void Start( ) {
		ReloadAction();
	}

	void OnAttackCanon(AttackTarget attackTarget) {
		this.attackTarget = attackTarget;
	}

	/// <summary>
	/// Reload is the inverse of rate: a rate of 4 gives a 0.25 s reload.
	/// </summary>
	void OnSetAttackRate( float rate ) {
		this.reloadTime = 1.0f / rate;
	}

	void OnSetAttackDamage(float damage) {
		this.damage = damage;
	}

	void OnWave(bool isWave) {
		BroadcastMessage("OnWaveGo", isWave, SendMessageOptions.DontRequireReceiver);
	}

	void Update( ) {
		currentTime += Time.deltaTime;
		if( attackTarget.isAttack && currentTime > reloadTime ) {
			AttackAnimation();
			ReloadAction();
			PlayAttackSound();
			AttackWithWeapon();
			currentTime = 0.0f;
		}
	}

	void AttackAnimation( ) {
		transform.root.SendMessage("OnPlayAdditiveAnimation", "Attack", SendMessageOptions.DontRequireReceiver);
	}

	void ReloadAction() {
		transform.root.BroadcastMessage("OnSetReloadTime", reloadTime, SendMessageOptions.DontRequireReceiver);
		transform.root.BroadcastMessage("OnPlayReloadAnimation", SendMessageOptions.DontRequireReceiver);
	}

	void AttackWithWeapon() {
		if( attackTarget.target ) {
			Vector3 direction = attackTarget.target.position - transform.position;
			// Keeps the muzzle's pitch rather than the height difference to the target.
			direction.y = transform.forward.y;
			direction = direction.normalized;
			OnWave(true);
			Rigidbody clone = Instantiate(bullet, transform.position, transform.rotation) as Rigidbody;
			clone.velocity = direction * speed;
			clone.gameObject.transform.forward = direction;
			// Stops the bullet from colliding with the shooter's own collider.
			Physics.IgnoreCollision(clone.collider, transform.root.collider);
			attackTarget.damage = damage;
			attackTarget.weapon = EquipType.Pistole;
			clone.gameObject.SendMessage("OnSetAttackStruct", attackTarget);
		}
	}

	void PlayAttackSound( ) {
		SoundController.GetInstance().PlaySound ("Pistol_Shoot");
	}

}

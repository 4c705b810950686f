/*
 * Fires a bullet prefab at the current target each time the reload time runs out during an attack.
 * Target, rate and damage arrive as messages. Update counts frame time; each shot spawns and aims
 * the bullet, hands it the attack data marked as Fly, restarts the robot's reload display and
 * plays a sound.
 */
using UnityEngine;

public class FlyLogic : MonoBehaviour {

	public Rigidbody bullet;
	public float speed;

	private AttackTarget attackTarget;
	private float reloadTime = 1.0f;
	/// <summary>
	/// Starts far above any usual reload time, so the first shot fires in the first frame an attack
	/// is active.
	/// </summary>
	private float currentTime = 999.0f;
	private float damage = 10.0f;

	void Start( ) {
		ReloadAction();
	}

	void OnAttackCanon(AttackTarget attackTarget) {
		this.attackTarget = attackTarget;
	}

	void OnSetAttackRate( float rate ) {
		// Rate is shots per second, so a rate of 2 gives a 0.5 s reload.
		this.reloadTime = 1.0f / rate;
	}

	void OnSetAttackDamage(float damage) {
		this.damage = damage;
	}

	private void OnWave(bool isWave) {
		BroadcastMessage("OnWaveGo", isWave, SendMessageOptions.DontRequireReceiver);
	}

	void Update( ) {
		currentTime += Time.deltaTime;
		if( attackTarget.isAttack && currentTime > reloadTime ) {
			AttackWithWeapon();
			ReloadAction();
			PlayAttackSound();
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
			// Uses the muzzle's own pitch instead of the height difference to the target; a level
			// muzzle (forward.y 0) gives a flat shot.
			direction.y = transform.forward.y;
			direction = direction.normalized;
			OnWave(true);
			Rigidbody clone = Instantiate(bullet, transform.position, transform.rotation) as Rigidbody;
			clone.velocity = direction * speed;
			clone.gameObject.transform.forward = direction;
			// Keeps the new bullet from hitting the robot that fired it.
			Physics.IgnoreCollision(clone.collider, transform.root.collider);
			attackTarget.damage = damage;
			attackTarget.weapon = EquipType.Fly;
			clone.gameObject.SendMessage("OnSetAttackStruct", attackTarget);
		}
	}

	void PlayAttackSound( ) {
		SoundController.GetInstance().PlaySound ("Pistol_Shoot");
	}

}

/*
 * Shoots an ice projectile at the target each time the reload runs out during an attack. The shot
 * carries damage, iceTime and the Ice weapon type. Each shot plays an additive attack animation on
 * the root, and half a second later a reload animation. It also resets the reload display, plays a
 * sound, then spawns and aims the bullet. Rate, damage and freeze time can each be changed at any
 * time by message; the next shot uses the new values.
 */
using UnityEngine;

public class IceBallLogic : MonoBehaviour {

	public Rigidbody bullet;
	public float speed;

	private AttackTarget attackTarget;
	private float reloadTime = 1.0f;
	private float currentTime = 999.0f;
	private float damage = 10.0f;
	private float iceTime = 10.0f;

	void Start( ) {
		ReloadAction();
	}

	void OnAttackCanon(AttackTarget attackTarget) {
		this.attackTarget = attackTarget;
	}

	void OnSetAttackRate( float rate ) {
		this.reloadTime = 1.0f / rate;
	}

	void OnSetAttackDamage(float damage) {
		this.damage = damage;
	}

	void OnSetIceTime(float iceTime) {
		this.iceTime = iceTime;
	}

	void Update( ) {
		currentTime += Time.deltaTime;
		if( attackTarget.isAttack && currentTime > reloadTime ) {
			AttackAnimation();
			// Plays the reload clip 0.5 s after the attack clip, whatever the reload time is.
			Invoke("InvokeReloadAnimation", 0.5f);
			ReloadAction();
			PlayAttackSound();
			AttackWithWeapon();
			currentTime = 0.0f;
		}
	}

	void AttackAnimation( ) {
		transform.root.SendMessage("OnPlayAdditiveAnimation", "Attack", SendMessageOptions.DontRequireReceiver);
	}
	
	void InvokeReloadAnimation( ) {
		transform.root.SendMessage("OnPlayAdditiveAnimation", "Reload", SendMessageOptions.DontRequireReceiver);
	}

	void ReloadAction() {
		transform.root.BroadcastMessage("OnSetReloadTime", reloadTime, SendMessageOptions.DontRequireReceiver);
		transform.root.BroadcastMessage("OnPlayReloadAnimation", SendMessageOptions.DontRequireReceiver);
	}

	void AttackWithWeapon() {
		if( attackTarget.target ) {
			Vector3 direction = attackTarget.target.position - transform.position;
			// Keeps the muzzle's pitch rather than aiming at the target's height.
			direction.y = transform.forward.y;
			direction = direction.normalized;
			OnWave(true);
			Rigidbody clone = Instantiate(bullet, transform.position, transform.rotation) as Rigidbody;
			clone.velocity = direction * speed;
			clone.gameObject.transform.forward = direction;
			Physics.IgnoreCollision(clone.collider, transform.root.collider);
			attackTarget.damage = damage;
			// Sets the freeze length carried by this shot; the projectile receives it through
			// OnSetAttackStruct.
			attackTarget.iceTime = iceTime;
			attackTarget.weapon = EquipType.Ice;
			clone.gameObject.SendMessage("OnSetAttackStruct", attackTarget);
		}
	}

	void OnWave(bool isWave) {
		BroadcastMessage("OnWaveGo", isWave, SendMessageOptions.DontRequireReceiver);
	}

	void PlayAttackSound( ) {
		SoundController.GetInstance().PlaySound ("IceRobotShootEdited");
	}
}

/*
 * Fires three bullets in a fan at the current target each time the reload runs out during an
 * attack. The centre bullet starts at the muzzle and aims at the target. The side bullets start
 * one unit to the right and left of the muzzle, angled 25 degrees outward. All three carry the
 * same damage and Shotgun type. Each shot plays the attack animation, queues the reload animation
 * 0.5 s later, restarts the reload display and plays a sound.
 */
using UnityEngine;

public class ShotgunLogic : MonoBehaviour {

	public Rigidbody bullet;
	public float speed;

	private AttackTarget attackTarget;
	private float reloadTime = 2.0f;
	private float currentTime = 999.0f;
	private float damage = 10.0f;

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

	void OnWave(bool isWave) {
		BroadcastMessage("OnWaveGo", isWave, SendMessageOptions.DontRequireReceiver);
	}

	void Update( ) {
		currentTime += Time.deltaTime;
		// Also needs a target, so without one the timer keeps running and the next shot fires as
		// soon as a target appears.
		if( attackTarget.isAttack && attackTarget.target && currentTime > reloadTime ) {
			AttackAnimation();
			Invoke("InvokeReloadAnimation", 0.5f);
			ReloadAction();
			PlayAttackSound();
			AttackWithWeapon();
			currentTime = 0.0f;
		}
	}

	void ReloadAction() {
		transform.root.BroadcastMessage("OnSetReloadTime", reloadTime, SendMessageOptions.DontRequireReceiver);
		transform.root.BroadcastMessage("OnPlayReloadAnimation", SendMessageOptions.DontRequireReceiver);
	}

	void AttackAnimation( ) {
		transform.root.SendMessage("OnPlayAdditiveAnimation", "Attack", SendMessageOptions.DontRequireReceiver);
	}
	
	void InvokeReloadAnimation( ) {
		transform.root.SendMessage("OnPlayAdditiveAnimation", "Reload", SendMessageOptions.DontRequireReceiver);
	}

	void AttackWithWeapon() {
		if( attackTarget.target ) {
			Vector3 direction = attackTarget.target.position - transform.position;
			direction.y = transform.forward.y;
			direction = direction.normalized;
			OnWave(true);
			attackTarget.damage = damage;
			attackTarget.weapon = EquipType.Shotgun;
			
			Rigidbody clone = Instantiate(bullet, transform.position, transform.rotation) as Rigidbody;
			clone.velocity = direction * speed;
			clone.gameObject.transform.forward = direction;
			Physics.IgnoreCollision(clone.collider, transform.root.collider);
			clone.gameObject.SendMessage("OnSetAttackStruct", attackTarget);
			
			clone = Instantiate(bullet, transform.position + transform.right, transform.rotation) as Rigidbody;
			// A positive angle about up turns toward the robot's right, so this bullet, spawned on
			// the right, spreads right by 25 degrees.
			direction = Quaternion.AngleAxis(25, Vector3.up) * direction;
			clone.velocity = direction * speed;
			clone.gameObject.transform.forward = direction;
			Physics.IgnoreCollision(clone.collider, transform.root.collider);
			clone.gameObject.SendMessage("OnSetAttackStruct", attackTarget);
			
			clone = Instantiate(bullet, transform.position - transform.right, transform.rotation) as Rigidbody;
			
			// Turns 50 degrees back from the right bullet's heading, which is 25 degrees left of
			// centre, for the bullet spawned on the left.
			direction = Quaternion.AngleAxis(-50, Vector3.up) * direction;
			clone.velocity = direction * speed;
			clone.gameObject.transform.forward = direction;
			// Each bullet ignores the shooter's own collider; the three bullets are not kept from
			// hitting one another.
			Physics.IgnoreCollision(clone.collider, transform.root.collider);
			clone.gameObject.SendMessage("OnSetAttackStruct", attackTarget);
		}
	}

	void PlayAttackSound( ) {
		SoundController.GetInstance().PlaySound ("Shotgun_Shoot");
	}

}

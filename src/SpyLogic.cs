/*
 * Fires a bullet at the current target each time the reload runs out during an attack. The bullet
 * carries damage and the Spy weapon type. The sound plays before the shot, and the reload display
 * restarts after it.
 */
using UnityEngine;

public class SpyLogic : MonoBehaviour {

	public Rigidbody bullet;
	public float speed;

	private AttackTarget attackTarget;
	private float reloadTime = 1.0f;
	private float currentTime = 999.0f;
	private float damage = 10.0f;

	/// <summary>
	/// Not used by PlayAttackSound, which plays a named sound through SoundController.
	/// </summary>
	public AudioClip attackSound;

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
		// No DontRequireReceiver here, so Unity reports an error if no child handles OnWaveGo.
		BroadcastMessage("OnWaveGo", isWave);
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
			// Uses the muzzle's pitch, so the shot does not follow height differences to the
			// target.
			direction.y = transform.forward.y;
			direction = direction.normalized;
			OnWave(true);
			Rigidbody clone = Instantiate(bullet, transform.position, transform.rotation) as Rigidbody;
			clone.velocity = direction * speed;
			clone.gameObject.transform.forward = direction;
			Physics.IgnoreCollision(clone.collider, transform.root.collider);
			attackTarget.damage = damage;
			attackTarget.weapon = EquipType.Spy;
			clone.gameObject.SendMessage("OnSetAttackStruct", attackTarget);
		}
	}
	
	void PlayAttackSound( ) {
		SoundController.GetInstance().PlaySound ("Pistol_Shoot");
	}

}

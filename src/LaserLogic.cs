/*
 * Drives an instant-hit laser. When the reload runs out during an attack, it sends OnHit with
 * damage and the Laser type at once. It then shows a beam that thins to nothing over KILLTIME
 * seconds. Update redraws the beam every frame from visualTarget, which a hit sets and a delayed
 * InvokeStopShooting clears.
 */
using UnityEngine;

public class LaserLogic : MonoBehaviour {
	public LineRenderer line;
	/// <summary>
	/// Public only so the current beam width shows in the inspector; it is recomputed every frame
	/// while the beam is shown.
	/// </summary>
	public float widthFactor;

	private AttackTarget attackTarget;
	private Animation animComponent;
	private Transform visualTarget;

	private float reloadTime = 3.0f;
	private float currentTime = 999.0f;
	private float damage = 10.0f;
	/// <summary>
	/// How long the beam stays visible after a hit, in seconds.
	/// </summary>
	private float KILLTIME = 0.5f;
	private float WIDTH = 1.5f;

	void Start() {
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

	void Update( ) {
		currentTime += Time.deltaTime;
		if( attackTarget.isAttack && currentTime > reloadTime ) {
			AttackAnimation();
			ReloadAction();
			PlayAttackSound();
			AttackWithWeapon();
			currentTime = 0.0f;
		}
		SetLineRendererTarget(visualTarget);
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
			attackTarget.damage = damage;
			attackTarget.weapon = EquipType.Laser;
			attackTarget.target.gameObject.SendMessage("OnHit", attackTarget, SendMessageOptions.DontRequireReceiver);
			visualTarget = attackTarget.target;

			// Clears the beam target after KILLTIME, which ends the beam.
			Invoke ("InvokeStopShooting", KILLTIME);
		}
	}

	void SetLineRendererTarget( Transform target ) {
		if( target ) {
			// Shrinks the width as time since the shot grows. With WIDTH 1.5 and KILLTIME 0.5: 1.5
			// at 0 s, 0.75 at 0.25 s, 0 at 0.5 s, when InvokeStopShooting removes the beam.
			widthFactor = WIDTH - WIDTH * currentTime / KILLTIME;
			line.SetWidth(widthFactor, widthFactor);
			line.SetPosition(0, transform.position);
			Vector3 targetPos = target.position;
			targetPos.y = transform.position.y;
			line.SetPosition(1, targetPos);
			gameObject.BroadcastMessage("OnSetPosition", targetPos, SendMessageOptions.DontRequireReceiver);
			BroadcastMessage("LaserFlashEmit", true, SendMessageOptions.DontRequireReceiver);
			BroadcastMessage("LaserFlashEmitEnemy", SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			// A zero-length line hides the beam, and the flash effects are told to stop.
			line.SetPosition(0, Vector3.zero);
			line.SetPosition(1, Vector3.zero);
			BroadcastMessage("LaserFlashEmit", false, SendMessageOptions.DontRequireReceiver);
			BroadcastMessage("LaserFlashEmitEnemyStop", SendMessageOptions.DontRequireReceiver);
		}
	}

	void InvokeStopShooting ( ) {
		visualTarget = null;
	}

	void PlayAttackSound( ) {
		SoundController.GetInstance().PlaySound ("Laser_Shoot");
	}
}

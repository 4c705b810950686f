/*
 * Drives a converter beam. Each time the reload runs out during an attack, it sends OnHit to the
 * target with damage, oppositeTime and the Converter weapon type. It then shows a beam to that
 * target for as long as the attack lasts. Attack and reload clips are queued on the root
 * Animation, so an attack clip is always followed by a reload clip. Update redraws or hides the
 * beam every frame from visualTarget, which a hit sets and the end of an attack clears.
 */
using UnityEngine;

public class HackLogic : MonoBehaviour {
	public LineRenderer line;

	private AttackTarget attackTarget;
	private Animation animComponent;
	private Transform visualTarget;
	private Transform lastTarget;

	private float reloadTime = 3.0f;
	private float currentTime = 999.0f;
	private float damage = 10.0f;
	private float oppositeTime = 3.0f;

	void OnAttackCanon(AttackTarget attackTarget) {
		this.attackTarget = attackTarget;
	}

	void OnSetAttackRate( float rate ) {
		this.reloadTime = 1.0f / rate;
	}
	
	void OnSetAttackDamage(float damage) {
		this.damage = damage;
	}

	void OnSetOppositeTime(float oppositeTime) {
		this.oppositeTime = oppositeTime;
	}

	void Start( ) {
		//Animation
		animComponent = (Animation) transform.root.gameObject.GetComponent(typeof(Animation));
		animComponent["Attack"].wrapMode = WrapMode.Once;
		animComponent["Attack"].AddMixingTransform(transform.root.Find("Skeleton:Skeleton/Skeleton:SpineRoot/Skeleton:Spine"));
		
		animComponent["Reload"].wrapMode = WrapMode.Once;
		animComponent["Reload"].AddMixingTransform(transform.root.Find("Skeleton:Skeleton/Skeleton:SpineRoot/Skeleton:Spine"));
		
		// Begins in the reload pose; CompleteOthers waits for any running clip to finish first.
		animComponent.CrossFadeQueued("Reload", 0.9f, QueueMode.CompleteOthers);

		ReloadAction();
	}

	void Update( ) {
		currentTime += Time.deltaTime;
		if( attackTarget.isAttack && currentTime > reloadTime ) {
			AttackAnimation();
			ReloadAction();
			AttackWithWeapon();
			currentTime = 0.0f;
		}

		// The beam stays on the last hit target between shots and drops only when the attack ends.
		if(!attackTarget.isAttack) visualTarget = null;

		SetLineRendererTarget(visualTarget);
	}


	void AttackAnimation( ) {
		animComponent.CrossFadeQueued("Attack", 0.3f, QueueMode.CompleteOthers);
		// Queues the reload clip after a delay equal to the attack clip's length, so the two play
		// back to back.
		Invoke("ReloadAnimation", animComponent["Attack"].length); 
	}

	void ReloadAnimation( ) {
		animComponent.CrossFadeQueued("Reload", 0.1f, QueueMode.CompleteOthers);
	}

	void ReloadAction() {
		transform.root.BroadcastMessage("OnSetReloadTime", reloadTime, SendMessageOptions.DontRequireReceiver);
		transform.root.BroadcastMessage("OnPlayReloadAnimation", SendMessageOptions.DontRequireReceiver);
	}

	void AttackWithWeapon() {
		if( attackTarget.target ) {
			attackTarget.damage = damage;
			attackTarget.oppositeTime = oppositeTime;
			attackTarget.weapon = EquipType.Converter;
			attackTarget.target.gameObject.SendMessage("OnHit", attackTarget, SendMessageOptions.DontRequireReceiver);
			lastTarget = attackTarget.target;
			
			visualTarget = attackTarget.target;
		}
	}

	void SetLineRendererTarget( Transform target ) {
		if( target ) {
			line.SetPosition(0, transform.position);
			Vector3 targetPos = target.position;
			// Flattens the end point to the emitter's height so the beam stays level.
			targetPos.y = transform.position.y;
			line.SetPosition(1, targetPos);
			// Set Emit
			BroadcastMessage("SetEmit", true, SendMessageOptions.DontRequireReceiver);
			BroadcastMessage("OnSetPosition", targetPos, SendMessageOptions.DontRequireReceiver);
			BroadcastMessage("LaserFlashEmitEnemy", SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			// Both end points at the origin give a zero-length line, which hides the beam.
			line.SetPosition(0, Vector3.zero);
			line.SetPosition(1, Vector3.zero);
			BroadcastMessage("SetEmit", false, SendMessageOptions.DontRequireReceiver);
			BroadcastMessage("LaserFlashEmitEnemyStop", SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// Sends the same conversion hit as a normal shot, but without touching the reload timer or the
	/// beam.
	/// </summary>
	void ConvertThisRobot( ) {
		if( attackTarget.target == null ) return;

		attackTarget.damage = damage;
		attackTarget.oppositeTime = oppositeTime;
		attackTarget.weapon = EquipType.Converter;
		attackTarget.target.gameObject.SendMessage("OnHit", attackTarget, SendMessageOptions.DontRequireReceiver);

	}

}

/*
 * Sprays oil. While an attack is active, each reload cycle sends OnHit to the target with damage,
 * oilBrakeTime and the Oil type. Every child Emit effect is switched on or off each frame to match
 * the attack state. No reload display or sound is triggered per hit; ReloadAction runs only once,
 * at Start.
 */
using UnityEngine;

public class OilLogic : MonoBehaviour {
	
	private Component[] cmp;

	private AttackTarget attackTarget;
	private float damage = 5.0f;
	private float reloadTime = 2.0f;
	private float currentTime = 999.0f;
	private float oilBrakeTime = 10.0f;
	
	void OnAttackCanon(AttackTarget attackTarget) {
		this.attackTarget = attackTarget;
	}
	
	void OnSetAttackRate( float rate ) {
		this.reloadTime = 1.0f / rate;
	}
	
	void OnSetAttackDamage(float damage) {
		this.damage = damage;
	}
	
	void OnSetOilBrakeTime(float oilBrakeTime) {
		this.oilBrakeTime = oilBrakeTime;
	}
	
	void ReloadAction() {
		transform.root.BroadcastMessage("OnSetReloadTime", reloadTime, SendMessageOptions.DontRequireReceiver);
		transform.root.BroadcastMessage("OnPlayReloadAnimation", SendMessageOptions.DontRequireReceiver);
	}

	void Start( ) {
		// Collects the Emit components once; children added later are not toggled.
		cmp = gameObject.GetComponentsInChildren(typeof(Emit));
		ReloadAction();
	}

	void Update( ) {
		currentTime += Time.deltaTime;
		if( attackTarget.isAttack && currentTime > reloadTime ) {
			AttackWithWeapon();
			currentTime = 0.0f;
		}

		// Shows the spray for the whole attack, not only on the frames that deal damage.
		for (int i = 0; i < cmp.Length; i++) {
			Emit e = (Emit) cmp[i];
			e.SetEmit(attackTarget.isAttack);
		}
	}

	void AttackWithWeapon() {
		if( attackTarget.target ) {
			attackTarget.damage = damage;
			attackTarget.oilBrakeTime = oilBrakeTime;
			attackTarget.weapon = EquipType.Oil;
			attackTarget.target.gameObject.SendMessage("OnHit", attackTarget, SendMessageOptions.DontRequireReceiver);
		}
	}

}

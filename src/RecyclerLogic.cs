/*
 * Recycles a target robot. It has no Update; each OnAttackCanon that carries an active attack and
 * a target starts collection. It tells the target it is being collected, sends the recycle speed
 * and quality, and schedules OnCollected after reloadTime.
 */
using UnityEngine;

public class RecyclerLogic : MonoBehaviour {

	private AttackTarget attackTarget;
	private float reloadTime = 5.0f;
	private int recyclingQuality = 20;

	void ReloadAction() {
		transform.root.BroadcastMessage("OnSetReloadTime", reloadTime, SendMessageOptions.DontRequireReceiver);
		transform.root.BroadcastMessage("OnPlayReloadAnimation", SendMessageOptions.DontRequireReceiver);
	}

	void Start( ) {
		ReloadAction();
	}

	void OnAttackCanon(AttackTarget attackTarget) {
		this.attackTarget = attackTarget;
		if( attackTarget.isAttack && attackTarget.target ) {
			attackTarget.target.gameObject.SendMessage("OnCollecting", attackTarget);
			// The reload time doubles as the recycle duration, e.g. a rate of 0.2 gives 5 s.
			attackTarget.target.gameObject.SendMessage("OnSetRecycleSpeed", reloadTime);
            attackTarget.target.gameObject.SendMessage("OnSetRecycleQuality", recyclingQuality);
			PlayAttackSound();
			// Restarts the timer on every new order, so OnCollected fires reloadTime after the
			// latest order, on whatever target is current then.
			if( IsInvoking("InvokeReadyCollected") ) {
				CancelInvoke("InvokeReadyCollected");
			}
			Invoke("InvokeReadyCollected", reloadTime);
		}
	}

    void OnSetRecyclingQuality(int recyclingQuality)
    {
        this.recyclingQuality = recyclingQuality;
    }

	void OnSetAttackRate( float rate ) {
		this.reloadTime = 1.0f / rate;
	}

	void InvokeReadyCollected( ) {
		if( attackTarget.target ) {
			attackTarget.target.gameObject.SendMessage("OnCollected");
		}
	}

	void PlayAttackSound( ) {
		SoundController.GetInstance().PlaySound ("Recycler_Shoot");
	}

}

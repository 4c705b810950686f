/*
 * Turns the particle emitter on or off, and plays the oil attack sound only when emission changes
 * from off to on.
 */
using UnityEngine;

public class Emit : MonoBehaviour {

	void Start() {
		SetEmit(false);
	}
	
	public void SetEmit(bool isEmitted) {
		bool started = isEmitted && !particleEmitter.emit;
		particleEmitter.emit = isEmitted;

		if (started) {
			PlayAttackSound();
		}
	}

	void PlayAttackSound() {
		SoundController.GetInstance().PlaySound("OilAttack");
	}
}

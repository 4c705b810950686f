/*
 * Turns the flame emitter on or off, and plays the flame attack sound only on an off-to-on change,
 * which it tracks in isFlameL.
 */
using UnityEngine;

public class Flame : MonoBehaviour {

	bool isFlameL;

	void Start() {
		FlameEmit(false);
	}

	public void FlameEmit(bool isFlame) {
		bool started = isFlame && !isFlameL;
		isFlameL = isFlame;
		particleEmitter.emit = isFlameL;

		if (started) {
			PlayAttackSound();
		}
	}

	void PlayAttackSound() {
		SoundController.GetInstance().PlaySound("FlameAttack");
	}
}

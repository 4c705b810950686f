using UnityEngine;

public class Flame : MonoBehaviour {

	bool isFlameL;

	void Start() {
		FlameEmit(false);
	}

	public void FlameEmit(bool isFlame) {
		isFlameL = isFlame;
		particleEmitter.emit = isFlameL;

		if (isFlame) {
			PlayAttackSound();
		}
	}

	void PlayAttackSound() {
		SoundController.GetInstance().PlaySound("FlameAttack");
	}
}

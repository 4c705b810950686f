using UnityEngine;

public class Emit : MonoBehaviour {

	void Start() {
		SetEmit(false);
	}
	
	public void SetEmit(bool isEmitted) {
		particleEmitter.emit = isEmitted;

		if (isEmitted) {
			PlayAttackSound();
		}
	}

	void PlayAttackSound() {
		SoundController.GetInstance().PlaySound("OilAttack");
	}
}

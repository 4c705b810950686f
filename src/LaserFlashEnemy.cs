using UnityEngine;

public class LaserFlashEnemy : MonoBehaviour {

	void OnSetPosition(Vector3 isEmit) {
		transform.position = isEmit;
	}

	void LaserFlashEmitEnemy() {
		particleEmitter.emit = true;
	}
	
	void LaserFlashEmitEnemyStop () {
		particleEmitter.emit = false;
		transform.position = transform.parent.position;
	}
}

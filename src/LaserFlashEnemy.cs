/*
 * Places the enemy laser flash and emits there; on stop it ends the emission and goes back to its
 * parent's position.
 */
using UnityEngine;

public class LaserFlashEnemy : MonoBehaviour {

	void OnSetPosition(Vector3 position) {
		transform.position = position;
	}

	void LaserFlashEmitEnemy() {
		particleEmitter.emit = true;
	}
	
	void LaserFlashEmitEnemyStop () {
		particleEmitter.emit = false;
		transform.position = transform.parent.position;
	}
}

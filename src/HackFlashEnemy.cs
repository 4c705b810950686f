/*
 * Moves an enemy hack effect to a given position and emits there; stopping ends the emission and
 * moves it back to its parent's position.
 */
using UnityEngine;

public class HackFlashEnemy : MonoBehaviour {

	// Use this for initialization
	void Start () {
		particleEmitter.emit = false;
	}
	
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

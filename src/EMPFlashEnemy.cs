using UnityEngine;

public class EMPFlashEnemy : MonoBehaviour {

	// Use this for initialization
	void Start () {
		particleEmitter.emit = false;
	}
	
	// Update is called once per frame
	void Update () {
	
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

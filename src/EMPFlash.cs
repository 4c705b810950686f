using UnityEngine;

public class EMPFlash : MonoBehaviour {

	// Use this for initialization
	void Start () {
		particleEmitter.emit = true;
		renderer.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void LaserFlashEmit(bool isEmit) {
		renderer.enabled = isEmit;
	}
}

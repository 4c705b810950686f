/*
 * Keeps the emitter running at all times and shows or hides the flash by turning the renderer on
 * or off.
 */
using UnityEngine;

public class HackFlash : MonoBehaviour {

	// Use this for initialization
	void Start () {
		particleEmitter.emit = true;
		renderer.enabled = false;
	}

	void SetEmit(bool isEmit) {
		renderer.enabled = isEmit;
	}
}

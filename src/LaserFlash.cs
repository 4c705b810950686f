/*
 * Turns the laser flash particle emission on or off as it is told.
 */
using UnityEngine;

public class LaserFlash : MonoBehaviour {

	void LaserFlashEmit(bool isEmit) {
		particleEmitter.emit = isEmit;
	}
}

/*
 * Animates a producer door with a status lamp, a door lamp and a steam emitter. When the clip runs
 * forward, OnDoorOpen lights the lamp and emits steam for two seconds. OnDoorClose reverses the
 * clip after openTime seconds, and the next OnDoorOpen restores the idle lamp colours and stops
 * the clip.
 */
using UnityEngine;

public class BlankProducerDoorEffect : MonoBehaviour {

	// Declarations
	GlowCustomEffect lamp;
	GlowCustomEffect doorLamp;
	Transform steamEmitter;
	/// <summary>
	/// This is the delay in seconds before OnDoorClose sets the clip to run backward.
	/// </summary>
	float openTime = 0.2f;
	
	void Start() {
		Transform lampObj = transform.Find("pimpa_02");
		lamp = (GlowCustomEffect)lampObj.GetComponent(typeof(GlowCustomEffect));

		lampObj = transform.Find("trans_box_dr");
		doorLamp = (GlowCustomEffect)lampObj.GetComponent(typeof(GlowCustomEffect));

		steamEmitter = transform.Find("SteamEmitter");

		animation["BlankProducerDoor"].wrapMode = WrapMode.ClampForever;
		lamp.color = Color.black;
		doorLamp.color = Color.grey;
	}
	
	void OnPlayBlanProdDoorAnimation() {
		animation.Stop();
		animation.Play("BlankProducerDoor");
		animation["BlankProducerDoor"].speed = 1.0f;
	}

	void OnDoorOpen() {
		lamp.color = Color.white;
		doorLamp.color = Color.black;

		if (animation["BlankProducerDoor"].speed == -1.0f) {
			lamp.color = Color.black;
			doorLamp.color = Color.grey;
			animation.Stop();
		} else {
			steamEmitter.gameObject.particleEmitter.emit = true;
			Invoke("StopEmit", 2);
		}
	}

	void OnDoorClose() {
		Invoke("PlayBackAnimation", openTime);
	}

	void PlayBackAnimation() {
		animation["BlankProducerDoor"].speed = -1.0f;
	}

	void StopEmit () {
		steamEmitter.gameObject.particleEmitter.emit = false;
	}
}

/*
 * Drives the door clip "BaseDoorAnim" together with two glow lamps, a spark emitter and a siren. A
 * warrior of either tag inside the trigger plays the clip forward, and leaving the trigger sets
 * its speed to -1. OnDoorOpen uses that speed sign to tell opening from closing. Start must run
 * before any of the other handlers, because it looks up the lamps and the emitter by child name.
 */
using UnityEngine;

public class BaseDoor : MonoBehaviour {
    GlowCustomEffect doorLamp1;
	GlowCustomEffect doorLamp2;
	Transform lightningEmitter;
	Transform siren;

    // Use this for initialization
    void Start()
    {
        Transform doorLampObj = transform.Find("sattelite_box_dl");
        doorLamp1 = (GlowCustomEffect)doorLampObj.GetComponent(typeof(GlowCustomEffect));

        doorLampObj = transform.Find("sattelite_box_dr");
        doorLamp2 = (GlowCustomEffect)doorLampObj.GetComponent(typeof(GlowCustomEffect));

        lightningEmitter = transform.Find("ProductionLightnings");
        BroadcastMessage("OnDisableSiren");

        // ClampForever holds the last frame, so the door stays open until its speed is reversed.
        animation["BaseDoorAnim"].wrapMode = WrapMode.ClampForever;
    }

    void OnPlayBaseDoorAnimation() {
        animation.Stop();
        animation["BaseDoorAnim"].normalizedTime = 0.0f;
        animation["BaseDoorAnim"].speed = 1.0f;
        animation.Play("BaseDoorAnim");
    }

    void OnDoorOpen() {
        doorLamp1.color = Color.white;
        doorLamp2.color = Color.white;

        // A speed of -1 means a reverse run has finished, so the lamps go dark, the siren stops,
        // the clip rewinds and the sparks stop.
        if (animation["BaseDoorAnim"].speed == -1.0f) {
            doorLamp1.color = Color.black;
            doorLamp2.color = Color.black;

            BroadcastMessage("OnDisableSiren");
            animation["BaseDoorAnim"].normalizedTime = 0.0f;
            animation.Stop();
            StopEmit();
        } else {
            BroadcastMessage("OnEnableSiren");
            // Random.value lies in [0,1], so the sparks begin after a delay of up to one second.
            float randomTime = Random.value;
            Invoke("EmitSparks", randomTime);
            SoundController.GetInstance().PlaySound("BaseOpenDoorNEW");
        }
    }

    void OnDoorClose() {
    }

    void PlayBackAnimation() {
        animation["BaseDoorAnim"].speed = -1.0f;
        Debug.Log("Close door animation");
    }

    void StopEmit () {
        lightningEmitter.gameObject.particleEmitter.emit = false;
    }

    void EmitSparks () {
        lightningEmitter.gameObject.particleEmitter.emit = true;
    }

	void OnTriggerStay(Collider other) {
		if (other.tag == "Warrior_Team" || other.tag == "Warrior_Opponent") {
			animation["BaseDoorAnim"].speed = 1;
			// The clip is only restarted from frame 0 when it is not playing, so a warrior that
			// stays in the trigger does not restart it every physics step.
			if (animation.isPlaying != true) {
				animation["BaseDoorAnim"].normalizedTime = 0.0f;
				animation.Play("BaseDoorAnim");
			}
		}
	}

	void OnTriggerExit(Collider other) {
		if (other.tag == "Warrior_Team" || other.tag == "Warrior_Opponent") {
			animation["BaseDoorAnim"].speed = -1;
			if (animation.isPlaying != true) {
				animation["BaseDoorAnim"].normalizedTime = 0.0f;
				animation.Play("BaseDoorAnim");
			}
		}
	}
}

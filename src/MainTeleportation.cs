/*
 * Shows the teleport spiral only while a warrior of either team stays inside the trigger, and
 * emits short hit bursts on OnPortaledEffect. OnTriggerStay sets the flag during the physics step,
 * Update applies it to the spiral, and LateUpdate clears it, so the flag has to be set again on
 * every step.
 */
using UnityEngine;

public class MainTeleportation : MonoBehaviour {
	
	ParticleSpiralEffect spiral;
	
	ParticleEmitter emitWave;
	
	ParticleEmitter emitStar;
	
	bool isTeleportSpiral;
	
	// Use this for initialization
	void Start () {
		Transform childTr = transform.Find("Teleportation");
		
		spiral = (ParticleSpiralEffect)childTr.gameObject.GetComponent(typeof(ParticleSpiralEffect));
		
		childTr = transform.Find("HitWave");
		emitWave = (ParticleEmitter)childTr.gameObject.GetComponent(typeof(ParticleEmitter));
		
		childTr = transform.Find("HitStar");
		emitStar = (ParticleEmitter)childTr.gameObject.GetComponent(typeof(ParticleEmitter));
		
		isTeleportSpiral = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (isTeleportSpiral) {
			spiral.enabled = true;
		}
		else {
			spiral.enabled = false;
		}
	}
	
	void LateUpdate() {
		// Clearing the flag here, after Update, keeps the spiral on only for frames in which a
		// stay event has just set it.
		isTeleportSpiral = false;
	}
	
	void OnTriggerStay(Collider other) {
		if (other.tag == "Warrior_Team" || other.tag == "Warrior_Opponent") {
			isTeleportSpiral = true;
		}
	}
	
	void OnPortaledEffect() {
		emitStar.emit = true;
		emitWave.emit = true;
		
		// Both emitters stay on for 0.4 seconds and then StopEmit turns them off.
		Invoke("StopEmit", 0.4f);
	}
	
	void StopEmit() {
		emitStar.emit = false;
		emitWave.emit = false;
	}
}

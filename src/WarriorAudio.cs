/*
 * Adds its own AudioSource in Awake with no distance rolloff, registers it with the
 * AudioController under type in Start, and plays the attack or explosion clip as one-shots when
 * those messages arrive.
 */
using UnityEngine;

public class WarriorAudio: MonoBehaviour {
	
	AudioSource source;
	public AudioClip attackClip;
	public AudioClip explodeClip;
	public AudioType type = AudioType.AudioRobot;
	
	void Awake() {
		source = (AudioSource) gameObject.AddComponent(typeof(AudioSource));
		source.playOnAwake = false;
		source.rolloffFactor = 0.0f;
	}
	
	void Start() {
		if (source) {
			AudioController.GetInstance().AddSoundFile(source, type);
		}
	}
	
	void OnAttackCanon(AttackTarget attackTarget) {
		Debug.Log("Sound OnAttackCanon");
		source.PlayOneShot(attackClip);
	}
	
	void OnExplode() {
		source.PlayOneShot(explodeClip);
	}
	
}

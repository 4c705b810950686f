/*
 * Toggles a switch between its "Switch" and "SwitchBack" clips on each OnPlaySwitch, and tells
 * parents every frame whether it is idle.
 */
using UnityEngine;

public class PlaySwitchAnimation : MonoBehaviour {
	// Use this for initialization
	void Start () {
		animation.Play("SwitchBack");
	}
	
	void OnPlaySwitch() {
		// The default clip records the last direction, so it is reassigned after each play to
		// reverse the next call.
		if (this.animation.clip.name == "Switch") {
			this.animation.Play("SwitchBack");
			this.animation.clip = this.animation["SwitchBack"].clip;
		} else {
			this.animation.Play("Switch");
			this.animation.clip = this.animation["Switch"].clip;
		}
	} 
	
	void Update() {
		if (!animation.isPlaying) {
			this.SendMessageUpwards("OnAnimationStoped", true); 
		} else {
			this.SendMessageUpwards("OnAnimationStoped", false);
		}
	}
}

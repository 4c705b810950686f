/*
 * Drives the legacy Animation component through messages: Update keeps cross-fading to the clip
 * named in strAnimation unless stopped, and the handlers change that clip, pause or resume the
 * component, or layer a one-shot additive clip on top.
 */
using UnityEngine;

public class WarriorAnimation: MonoBehaviour {

	public bool stopped = false;
	public string strAnimation = "Idle";
	public float crossFadeTime = 1.0f;
	
	void Awake() {
		animation.wrapMode = WrapMode.Loop;	
		animation.Stop ();	
		// ClampForever keeps "EMPResponse" on its last frame, so IsPlaying("EMPResponse") stays
		// true; the attack code uses that to skip disabled robots.
		if (animation["EMPResponse"] != null) {
			// hier einstellen, wohin die Animation am Ende laufen soll !!!		
			animation["EMPResponse"].wrapMode = WrapMode.ClampForever;
		}
	}
	
	void Update() {
		if (stopped) return;
		// keine sofortige Animation, setzt Animation durch
		if (animation[strAnimation] != null ) {
			// Re-issued every frame, so a new strAnimation takes over within the fixed 0.5 second
			// fade; names missing from the component are ignored.
			animation.CrossFade(strAnimation, 0.5f);
		}		
	}
	
	void OnSetAnimation(string strAnimation) {
		this.strAnimation = strAnimation;
	}
	
	void OnStopAnimation() {
		stopped = true;
		animation.enabled = false;
	}
	
	void OnResetAnimation() {
		animation.Stop();
	}
	
	void OnResumeAnimation() {
		stopped = false;
		animation.enabled = true;
	}
	
	void OnPlayAdditiveAnimation(string strAni) {
		if (animation[strAni] != null) {
			// Layer 1 lies above the looping base clip, so the additive clip adds to it rather
			// than replacing it, and plays once.
			animation[strAni].layer = 1;
			animation[strAni].wrapMode = WrapMode.Once;
			animation[strAni].blendMode = AnimationBlendMode.Additive;
			animation.Play(strAni);
		}
	}
	
	void OnDead() {
		Destroy (this);
	}
}

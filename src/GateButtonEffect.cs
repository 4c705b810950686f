/*
 * Switches the glow colour to col when its gate button activates it and to black when it
 * deactivates it.
 */
using UnityEngine;

public class GateButtonEffect : MonoBehaviour {
	
	GlowCustomEffect effect;
	Color col;
	
	void Start() {
		effect = (GlowCustomEffect)GetComponent(typeof(GlowCustomEffect));
		col = effect.color;
	}
	
	void OnSetActive() {
		effect.color = col;
	}
	
	void OnSetDeactive() {
		effect.color = Color.black;
	}
}

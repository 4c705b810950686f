using UnityEngine;

public class AnimationLamp : MonoBehaviour {
	public float animationTime;
	// Use this for initialization
	void Start () {
		animation["LampLightning"].time = animationTime;
	}
}

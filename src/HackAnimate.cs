/*
 * Scrolls the main texture along U at animSpeed per second and sets the U tiling to 0.3 times the
 * distance last received through OnDist. For example, the default dist of 10 gives a scale of 3.
 */
using UnityEngine;

public class HackAnimate : MonoBehaviour {
	private float animSpeed = -5;
	
	private float dist = 10f;
	
	// Update is called once per frame
	void Update () {
		float uvAnim = Time.time * animSpeed;
		
		float value = 0.3f * dist;
		
		renderer.material.mainTextureScale = new Vector2(value, 1);
		
		renderer.material.mainTextureOffset = new Vector2(uvAnim, 0);
	}
	
	void OnDist(float enemyDist) {
		dist = enemyDist;
	}
}

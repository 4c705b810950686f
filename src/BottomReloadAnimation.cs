/*
 * Shows reload progress on the child "Grid" by swapping its _MainTex3 texture, and plays
 * "ReloadBottom" once at a speed taken from the reload time.
 */
using UnityEngine;

public class BottomReloadAnimation : MonoBehaviour {

	public Texture2D[] tex;
	bool isMaterial;
	Material reloadMat;
	Transform grid;
	
	void Start() {
		isMaterial = false;
		grid = transform.Find("Grid");
		animation.Stop();
		animation["ReloadBottom"].wrapMode = WrapMode.Once;
		OnSetStatus(0);
	}

	void SetMaterial() {
		reloadMat = grid.gameObject.renderer.material;
	}

	void OnSetStatus(float status) {
		if (isMaterial != true) {
			SetMaterial();
			isMaterial = true;
		}

		// The status is rounded to an index into tex, so a status of 2.6 selects tex[3].
		int stat = Mathf.RoundToInt(status);
		if (grid) {
			reloadMat.SetTexture("_MainTex3", tex[stat]);
		}
	}

	void OnSetReloadTime(float speed) {
		// A reload time of 2 gives a speed of 0.5, which makes the clip last twice its length.
		animation["ReloadBottom"].speed = 1.0f / speed;
	}

	void OnPlayReloadAnimation() {
		animation.Stop();
		animation.Play("ReloadBottom");
	}
}

/*
 * Every physics step, shows health plus shield as one of twelve textures on the child "Grid".
 */
using UnityEngine;

public class BottomStatusHealth : MonoBehaviour {

	public Texture2D[] tex;
	bool isMaterial;
	public float maxHealth = 1;
	public float health = 1;
	public float shieldPower;
	Transform grid;
	Material healthMat;
	public int tmp;

	void Awake() {
		isMaterial = false;
		grid = transform.Find("Grid");
	}

	void SetMaterial() {
		healthMat = grid.gameObject.renderer.material;
	}

	public void OnSetHealth(float health) {
		this.health = health;
	}

	void FixedUpdate() {
		float currentHealth = health + shieldPower;

		// maxHealth rises to the highest total seen, so the ratio stays at or below 1 until
		// OnResetMaxHealth sets it back to 1.
		if (currentHealth > maxHealth) {
			maxHealth = currentHealth;
		}

		// The ratio is scaled to an index from 0 to 11; for example, health 0.5 with no shield and
		// a max of 1 gives (int)5.5 = 5.
		int stat = (int)(currentHealth / maxHealth * 11);
		if (stat > 11) stat = 11;
		if (stat < 0) stat = 0;

		if (isMaterial != true) {
			SetMaterial();
			isMaterial = true;
		}

		if (grid) {
			healthMat.SetTexture("_MainTex2", tex[stat]);
		}
	}

	void OnSetShield(float shieldPower) {
		this.shieldPower = shieldPower;
	}

	void OnResetMaxHealth() {
		maxHealth = 1;
	}
}

/*
 * Mirrors each glow component's inspector settings into a GlowObject kept in a static list shared
 * by every instance. Start registers the entry, Update copies the current fields into it each
 * frame so readers of glowObjects see live values, and OnDisable removes it and resets isOnCamera.
 */
using UnityEngine;
using System.Collections.Generic;

public class GlowObject {
	public GameObject glowObject;
	public Texture glowMask;
	public bool isHide = false;
	public Color col;
	public int intensity = 0;
}

[AddComponentMenu("Glow/Masked Glow Effect")]
public class GlowCustomEffect : MonoBehaviour {
	public Texture2D glowMask = null;
	public Color color = new Color(0f, 0f, 0f, 0f);
	public bool hideGlow = false;
	public int intensity = 0;
	
	/// <summary>
	/// Static, so the list spans every instance and keeps its entries for as long as the program
	/// runs.
	/// </summary>
	public static List<GlowObject> glowObjects = new List<GlowObject>();
	public static bool isOnCamera = false;
	
	GlowObject obj;
	
	Camera currentCam;
	
	void Start() {
		// The clamp is applied once at Start, so a value of 12 becomes 9.
		intensity = Mathf.Clamp(intensity, 0, 9);
		
		obj = new GlowObject();
		obj.glowObject = this.gameObject;
		obj.glowMask = this.glowMask;
		obj.isHide = this.hideGlow;
		obj.col = this.color;
		obj.intensity = this.intensity;
		
		glowObjects.Add(obj);
	}
	
	void Update() {
		this.obj.glowMask = this.glowMask;
		this.obj.isHide = this.hideGlow;
		this.obj.col = this.color;
		this.obj.intensity = this.intensity;
	}
	
	void OnDisable() {
		glowObjects.Remove(this.obj);
		isOnCamera = false;
	}
}

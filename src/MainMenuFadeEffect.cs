/*
 * Fades a set of GUI textures and texts in or out by rewriting the alpha of their colors each
 * frame. Awake collects the components and hides them at alpha zero. The first Update calls
 * OnSetFade(true) on this object, which starts a fade-in. Later frames move an interpolation
 * factor from 0 toward 1 and apply the lerped alpha. Another component can call OnSetFade(false)
 * through SendMessage to reverse the fade.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainMenuFadeEffect : MonoBehaviour {
	Component[] textures;
	Component[] texts;

	bool fadeStarted;
	bool fadeInOut;
	public bool includeChildren = true;
	/// <summary>
	/// Reset to 0 by OnSetFade; once it passes 1.5, Update stops touching the colors.
	/// </summary>
	public float fadeIterator = 0f;           //delta float per second, to interpolate between 0 to 1.0f
	
	private float fadeTime = 0.2f;    //expected fade time in seconds.
	private float fadeStart = 0f;
	private float fadeEnd = 1.0f;

	private float fadeStep = 0.1f;

	private Color currentColor = new Color();

	private float alpha = 1f;
	private List<float> alphas = new List<float>();
	/// <summary>
	/// Acts only when the direction changes. fadeInOut starts false, so a first OnSetFade(false)
	/// does nothing. With fadeTime 0.2, fadeStep becomes 5 per second.
	/// </summary>
	private void OnSetFade(bool inOut)
	{
		if(fadeInOut != inOut)
		{
			fadeInOut = inOut;
			fadeStep = 1.0f/fadeTime;
			fadeIterator = 0f;
			
			if(inOut)
			{
				fadeStart = 0f;
				fadeEnd = 1.0f;
			}else{
				fadeStart = 1.0f;
				fadeEnd = 0f;
			}
		}
	}
	void Awake() {
		if (includeChildren) {
			textures = GetComponentsInChildren (typeof(GUITexture));
			texts = GetComponentsInChildren (typeof(GUIText));
		} else {
			textures = GetComponents (typeof(GUITexture));
			texts = GetComponents (typeof(GUIText));
		}

		for(int i=0;i<textures.Length;i++){
			var texTemp = textures [i] as GUITexture;
			// Objects named "BlockBackground" keep their alpha and are never faded.
			if(texTemp.transform.name != "BlockBackground"){
				currentColor.r = texTemp.color.r;
				currentColor.g = texTemp.color.g;
				currentColor.b = texTemp.color.b;
				currentColor.a = 0;
				alphas.Add(texTemp.color.a);
				texTemp.color = currentColor;
			}
		}
		for(int i=0;i<texts.Length;i++){
			var texTemp = texts [i] as GUIText;
			currentColor.r = texTemp.material.color.r;
			currentColor.g = texTemp.material.color.g;
			currentColor.b = texTemp.material.color.b;
			currentColor.a = 0;
			texTemp.material.color = currentColor;
		}
	}
	void Update () {
		if(!fadeStarted){
			fadeStarted = true;
			// SendMessage reaches every component on this GameObject, including this one's private
			// OnSetFade.
			this.SendMessage("OnSetFade", true);
		}else{
			// With a fixedDeltaTime of 0.02, each call adds 5 × 0.02 = 0.1, so the factor reaches
			// 1 after 10 calls. Mathf.Lerp clamps at 1, so from 1 to 1.5 the final alpha is simply
			// rewritten.
			fadeIterator += fadeStep * Time.fixedDeltaTime;
			if(fadeIterator > 1.5f){
				return;
			}
			alpha = Mathf.Lerp(fadeStart,fadeEnd,fadeIterator);
			for(int i=0;i<textures.Length;i++){
				var texTemp = textures [i] as GUITexture;
				if(texTemp.transform.name != "BlockBackground"){
					currentColor.r = texTemp.color.r;
					currentColor.g = texTemp.color.g;
					currentColor.b = texTemp.color.b;
					currentColor.a = alpha;
					texTemp.color = currentColor;
				}
			}
			for(int i=0;i<texts.Length;i++){
				var texTemp = texts [i] as GUIText;
				currentColor.r = texTemp.material.color.r;
				currentColor.g = texTemp.material.color.g;
				currentColor.b = texTemp.material.color.b;
				currentColor.a = alpha;
				texTemp.material.color = currentColor;
			}
		}
	}
}

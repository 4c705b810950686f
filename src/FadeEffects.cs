/*
 * Fades a GUITexture's colour alpha or a GUIText material's alpha over a set time. Each fade is a
 * coroutine, so callers must run it with StartCoroutine. Both fades step the same way: a progress
 * value rises from 0 to 1 by frame time, and the alpha is lerped between 0 and 1, upward for
 * Fade.In and downward otherwise.
 */
using System.Collections;
using UnityEngine;

public class FadeEffects : MonoBehaviour {
	/// <summary>
	/// Keeps this object alive across scene loads.
	/// </summary>
	void Awake() {
		DontDestroyOnLoad(gameObject);
	}	
    public static IEnumerator FadeGUITexture(GUITexture guiObject, float timer, Fade fadeType) {
       float _startVal = (fadeType == Fade.In) ? 0.0f : 1.0f;
       float _endVal = (fadeType == Fade.In) ? 1.0f : 0.0f;
       float _t = 0.0f;

       while(_t < 1.0f){
          // The progress advances by deltaTime/timer each frame. For example, with a 2-second
          // timer at 60 frames per second, that is about 0.0083 a frame, so the fade takes about
          // 120 frames. Lerp clamps the final overshoot to the end value.
          _t += (1.0f/timer) * Time.deltaTime;
          float a = Mathf.Lerp(_startVal,_endVal, _t);
          guiObject.color = new Color(guiObject.color.r, guiObject.color.g, guiObject.color.b, a);
              yield return 0;
       }
    }	
    public static IEnumerator FadeGUIText(GUIText guiObject, float timer, Fade fadeType) {
       float _startVal = (fadeType == Fade.In) ? 0.0f : 1.0f;
       float _endVal = (fadeType == Fade.In) ? 1.0f : 0.0f;
       float _t = 0.0f;

       while(_t < 1.0f){
          _t += (1.0f/timer) * Time.deltaTime;
          float a = Mathf.Lerp(_startVal,_endVal, _t);
          guiObject.material.color = new Color(guiObject.material.color.r, guiObject.material.color.g, guiObject.material.color.b, a);
              yield return 0;
       }
    }	
}

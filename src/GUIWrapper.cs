/*
 * Wraps Unity's GUI.Label, GUI.Button and GUI.TextField to draw outlined text and play a click
 * sound. A label is drawn nine times: eight copies in the background colour, shifted by padding
 * offsets prepared in SetOutlineBorder, then one copy in the text colour with zero padding. A
 * button draws an empty GUI.Button for the background and the click, then an outlined label over
 * it, highlighted while the mouse is inside. All state is static and shared: one GUIContent and
 * the RectOffsets are reused by every call, and the label skin's font, colour, padding and
 * alignment are changed in place.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class GUIWrapper : MonoBehaviour {
	
	/// <summary>
	/// The string overloads reuse this one object and overwrite its text on every call, so its
	/// contents hold only until the next wrapper call.
	/// </summary>
	private static GUIContent content = new GUIContent();
	private static RectOffset r = new RectOffset();
	private static RectOffset rL = new RectOffset();
	private static RectOffset rR = new RectOffset();
	private static RectOffset rT = new RectOffset();
	private static RectOffset rB = new RectOffset();
	private static RectOffset rLT = new RectOffset();
	private static RectOffset rLB = new RectOffset();
	private static RectOffset rRT = new RectOffset();
	private static RectOffset rRB = new RectOffset();
	
	// label defaults
	private static int labelOutlineBorder = 1;
	private static Color labelColor = Color.white;
	private static Color labelBGColor = Color.black;
	private static GUIStyle labelStyle = new GUIStyle("label");
	
	// button defaults
	private static int btnOutlineBorder = 3;
	private static Color btnColor = Color.white;
	private static Color btnColorOver = Color.yellow;
	private static Color btnBGColor = Color.black;
	private static GUIStyle btnStyle = new GUIStyle("button");
	
	private static List<Rect> soundBtns = new List<Rect>();
	
	// textfield
	static bool isTyping = false;
		
	/// <summary>
	/// Only left and top padding vary, which moves where the text starts. With border 3, rRB's copy
	/// sits 3 px right and 3 px down, and rLT's copy sits 3 px left and 3 px up.
	/// </summary>
	private static void SetOutlineBorder(int border) {
		r.left = 0;
		r.right = 0;
		r.top = 0;
		r.bottom = 0;

		rL.left = border;
		rL.right = 0;
		rL.top = 0;
		rL.bottom = 0;

		rR.left = -border;
		rR.right = 0;
		rR.top = 0;
		rR.bottom = 0;

		rT.left = 0;
		rT.right = 0;
		rT.top = border;
		rT.bottom = 0;

		rB.left = 0;
		rB.right = 0;
		rB.top = -border;
		rB.bottom = 0;

		rLT.left = -border;
		rLT.right = 0;
		rLT.top = -border;
		rLT.bottom = 0;

		rLB.left = -border;
		rLB.right = 0;
		rLB.top = border;
		rLB.bottom = 0;

		rRT.left = border;
		rRT.right = 0;
		rRT.top = -border;
		rRT.bottom = 0;

		rRB.left = border;
		rRB.right = 0;
		rRB.top = border;
		rRB.bottom = 0;
    }

    #region labels

    public static void Label(Rect position, string text) {
		content.text = text;
		GUIWrapper.Label(position, content, labelStyle, labelOutlineBorder, labelColor, labelBGColor);
    }

    public static void Label(Rect position, string text, GUIStyle style) {
		content.text = text;
		GUIWrapper.Label(position, content, style, labelOutlineBorder, labelColor, labelBGColor);
    }

    public static void Label(Rect position, string text, GUIStyle style, Color color) {
		content.text = text;
		GUIWrapper.Label(position, content, style, labelOutlineBorder, color, labelBGColor);
    }

    /// <summary>
    /// Only the style's font is carried over; GUI.Label draws with GUI.skin.label, so the style's
    /// other settings are not applied.
    /// </summary>
    public static void Label(Rect position, GUIContent content, GUIStyle style, int border, Color textColor, Color textBGColor) {
		GUI.skin.label.font = style.font;
		GUIWrapper.SetOutlineBorder(border);
		GUI.skin.label.normal.textColor = textBGColor;

		// The eight background copies are drawn first so the foreground copy ends up on top of the
		// outline.
		GUI.skin.label.padding = rR;
		GUI.Label(position, content);
		GUI.skin.label.padding = rL;
		GUI.Label(position, content);
		GUI.skin.label.padding = rT;
		GUI.Label(position, content);
		GUI.skin.label.padding = rB;
		GUI.Label(position, content);
        GUI.skin.label.padding = rLT;
		GUI.Label(position, content);
		GUI.skin.label.padding = rLB;
		GUI.Label(position, content);
		GUI.skin.label.padding = rRT;
		GUI.Label(position, content);
		GUI.skin.label.padding = rRB;
		GUI.Label(position, content);

		// Padding goes back to zero so the final copy sits centred in the outline and later labels
		// are not left shifted.
		GUI.skin.label.padding = r;
		GUI.skin.label.normal.textColor = textColor;
		GUI.Label(position, content);
    }

    #endregion labels

    #region buttons

    public static bool Button(Rect position, string text) {
		content.text = text;
		return GUIWrapper.Button(position, content, btnStyle, btnOutlineBorder, btnColor, btnColorOver,  btnBGColor);
    }

    public static bool Button(Rect position, string text, GUIStyle style) {
		content.text = text;
		return GUIWrapper.Button(position, content, style, btnOutlineBorder, btnColor, btnColorOver, btnBGColor);
    }

    public static bool Button(Rect position, string text, Color textColor) {
		content.text = text;
		return GUIWrapper.Button(position, content, btnStyle, btnOutlineBorder, textColor, btnColorOver, btnBGColor);
    }

    public static bool Button(Rect position, GUIContent content, GUIStyle style, int border, Color textColor, Color textColorOver, Color textBGColor) {
		// Empty text lets the style paint only the background and handle the click, while Label
		// draws the text.
		bool ret = GUI.Button(position, "", style);
		
		// MiddleCenter applies only to this label and is restored to UpperLeft afterwards, which
		// plain Label calls rely on.
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
    	if(position.Contains(Event.current.mousePosition)) {		
			GUIWrapper.Label(position, content, style, border, textColorOver, textBGColor);
		} else {
			GUIWrapper.Label(position, content, style, border, textColor, textBGColor);
		}
		GUI.skin.label.alignment = TextAnchor.UpperLeft;
		
		// if pressed play sound
		if(ret == true) {
			// The sound plays only on the pass in which GUI.Button reports the click.
			SoundController.GetInstance().PlaySound("BtnOnDown");
		}
		
		return ret;
    }
    #endregion buttons
	
	#region misc
	
	public static string TextField(Rect position, string text, int maxLength, bool isEditable) {
		string blinker = "";
		// PingPong over 5*time with length 1 repeats every 0.4 s; the "." shows during the half of
		// each cycle where res is below 0.5.
		float res = Mathf.PingPong(5*Time.time, 1.0f);
		if(res <0.5f) {
		  blinker = ".";
		} else {
		  blinker = "";
		}
		string tempStr = text;
		
		// A click inside the rect starts typing and a click anywhere else stops it; Return and a
		// non-editable field also stop it.
		if (Event.current.type == EventType.MouseDown) {
			
			if(position.Contains(Event.current.mousePosition)) {		
				isTyping = true;
			} else {
				isTyping = false;
			}
		}
		
		if (Event.current.Equals (Event.KeyboardEvent ("return"))) {
			isTyping = false;
		}
		
		if(isEditable == false) {
			isTyping = false;
		}
		
		
		if (isTyping) {
		  // The blinker is appended and maxLength grows by its length, so the dot does not use up
		  // a character slot.
		  tempStr = GUI.TextField(position, tempStr+blinker, maxLength+blinker.Length);
		  
		  if(blinker == ".") {
			  // The blinker is stripped from the result. If the character at the old text length
			  // is still the dot, it is removed there; otherwise the last character is dropped.
			  tempStr = (tempStr.Length > text.Length && tempStr[text.Length] == '.') ? tempStr.Remove(text.Length, 1) : tempStr.Substring(0, Mathf.Max(0, tempStr.Length-1));
		  }
		}
		
		if(isTyping == false) {
			// When not typing, the field is still drawn but its return value is ignored, so the
			// text cannot change.
			GUI.TextField(position, tempStr, maxLength);
		}
		
		return tempStr;
	}
	
	#endregion misc
}

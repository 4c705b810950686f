/*
 * Forwards a left click that lands on this GUI texture to parent objects as OnMouseClickSpecial.
 */
using UnityEngine;

public class SpecialButton : MonoBehaviour {

	void Update ()
	{
	    if(Input.GetMouseButtonDown(0) && guiTexture.HitTest(Input.mousePosition))
		{			
			SendMessageUpwards("OnMouseClickSpecial");
		} 
	}
}

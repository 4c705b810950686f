/*
 * Turns mouse events on a GUI element into OnOverEvent, OnOutEvent and OnDownEvent messages, sent
 * to this object or, when affectParent is set, to its parent. The receiver broadcasts OnOver,
 * OnOut or OnDown down its hierarchy, where this script swaps texture and scale; OnBlockGUI stops
 * all of it.
 */
using UnityEngine;

public class MainMenuButton : MonoBehaviour
{
	public Texture2D origTexture;
	public Texture2D overTexture;
	
	Vector3 origScale;
	Vector3 overScale;
	
	// toggles the hover effect
	public bool overEffect = true;
	
	// blocks all input
	public bool blocked = false;
	
	// affect the parent
	public bool affectParent = false;

	void Awake()
	{
		// store orig scale values
		origScale = transform.localScale;
		// Multiplying by 1.0 makes the hover scale equal the original, so hovering changes only
		// the texture.
		overScale = origScale * 1.0f;
		
		// apply orig texture
		if( origTexture != null)
		   guiTexture.texture = origTexture;
		
		if(guiTexture == null)
			Debug.Log("Error: guiTexture is null");
	}
	
	void OnMouseEnter()
	{
		if(blocked)
			return;
		
		if(affectParent)
		{
			// Sending to the parent lets its handler broadcast to every descendant, so sibling
			// buttons and their children react together as one composite button.
			transform.parent.gameObject.SendMessage("OnOverEvent", SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			SendMessage("OnOverEvent", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void OnMouseExit()
	{
		if(blocked)
			return;
		
		if(affectParent)
		{
			transform.parent.gameObject.SendMessage("OnOutEvent", SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			SendMessage("OnOutEvent", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void OnMouseDown()
	{
		if(blocked)
			return;
		
		if(affectParent)
		{
			transform.parent.gameObject.SendMessage("OnDownEvent", SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			SendMessage("OnDownEvent", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void OnOverEvent()
	{
		if(blocked)
			return;
		
		BroadcastMessage("OnOver", SendMessageOptions.DontRequireReceiver);
	}
	
	void OnOutEvent()
	{
		if(blocked)
			return;
		
		BroadcastMessage("OnOut", SendMessageOptions.DontRequireReceiver);
	}
	
	void OnDownEvent()
	{
		if(blocked)
			return;
		
		BroadcastMessage("OnDown", SendMessageOptions.DontRequireReceiver);
	}
	
	void OnOver()
	{
		if(blocked)
			return;
		
		if(!overEffect)
			return;
		
		// apply over texture
		if( overTexture != null)
		   guiTexture.texture = overTexture;
		
		// apply over scale
		transform.localScale = overScale;
	}
	
	/// <summary>
	/// Restores the texture and scale stored in Awake, undoing OnOver.
	/// </summary>
	void OnOut()
	{
		if(blocked)
			return;
		
		if(!overEffect)
			return;
		
		// apply orig texture
		if( origTexture != null)
		   guiTexture.texture = origTexture;
		
		// reset btn size
		transform.localScale = origScale;
	}
	
	void OnBlockGUI(bool blocked)	{	this.blocked = blocked;		}
}

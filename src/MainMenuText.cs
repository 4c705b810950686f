using UnityEngine;


/// <summary>
/// Drives a localized GUIText label that can scale itself to a fixed absolute size and changes
/// colour on hover. It forwards mouse enter, exit and down as OnOverEvent, OnOutEvent and
/// OnDownEvent, by default to its parent object. The locale key comes from the authored text in
/// Awake or from OnSetKey. OnChangedUserData then replaces the text with the Locale lookup in
/// Start, after a key change, and on re-enable after a disable. OnBlockGUI stops only the mouse
/// forwarding.
/// </summary>
public class MainMenuText : MonoBehaviour {
	public bool scaleTextAutomatically = false;
	/// <summary>
	/// Target size in world space; Awake divides it by the parent's lossyScale to get localScale.
	/// </summary>
	public float scaleXAbsolute = 0.1f;
	public float scaleYAbsolute = 0.1f;
	public bool overEffect = true;
	public Color origColor = Color.white;
	/// <summary>
	/// A Vector4 converts implicitly to Color in (r, g, b, a) order.
	/// </summary>
	public Color overColor = new Vector4(1.0f, 0.925f, 0.5f, 1.0f);
	public bool blocked = false;

	public bool retrieveLocale = true;
	private string key = "";

	private bool hasBeenDisabled = false; // normally only text that's supposed to be updated upon locale change is disabled
	
	public bool affectParent = true;
	
	
	/*************************************************************************
	*************************************************************************/

	void	Awake()
	{
		if (scaleTextAutomatically)
		{
			// calculate nice positioning
			Vector3		parentScale = transform.parent.lossyScale;
			Vector3		childScale = Vector3.one;
			
			// Example: scaleXAbsolute 0.1 under a parent with lossy x scale 0.5 gives localScale.x
			// 0.2, so the label's world size stays 0.1 whatever the parent's scale.
			childScale.x = scaleXAbsolute / parentScale.x;
			childScale.y = scaleYAbsolute / parentScale.y;
			
			transform.localScale = childScale;
		}

		// set color to orig
		guiText.material.color = origColor;
		
		// set value already
		if (key == "")
		{	// use whatever text is already set, assume it's an identifier
			// The text authored in the scene doubles as the locale key; Start later overwrites it
			// with the translation.
			key = guiText.text;
		}
		
		// set error if we got no guitext
		if (guiText == null)
		{
			Debug.Log("Error: guiText is null");
		}
	}

	
	/*************************************************************************
	*************************************************************************/

	void	OnSetKey(string key)
	{
		this.key = key;
		OnChangedUserData();
	}
	
	void	Start()
	{
		// The first lookup happens here, after Awake has captured the key from the authored text.
		OnChangedUserData();
	}
	
	void	OnDisable()
	{
		// Only sets a flag; the translation is refreshed when OnEnable runs again.
		hasBeenDisabled = true; // normally only text that's supposed to be updated upon locale change is disabled
	}
	
	void	OnEnable()
	{
		// The first OnEnable runs before Start with the flag still false, so this does not repeat
		// Start's lookup.
		if (hasBeenDisabled)
			OnChangedUserData();
	}
	
	/*************************************************************************
	*************************************************************************/
	
	void	OnChangedUserData()
	{
		// With retrieveLocale off, the authored text stays as it is and the key is never looked
		// up.
		if (!retrieveLocale)
			return;
		
		string locale = "";
		
		if (key != "")
		{
			locale = Locale.GetInstance().Get(key);
		}
		else
		{
			// A visible placeholder for when neither the scene text nor OnSetKey supplied a key.
			locale = "PROBLEM WITH KEY";
		}
		
		guiText.text = locale;
	}
	

	/*************************************************************************
	*************************************************************************/

	void	OnMouseEnter()
	{
		if (!blocked)
		{
			// With affectParent, the event goes to the parent object that owns this label;
			// otherwise it goes to components on this object. DontRequireReceiver avoids errors
			// when nothing handles it.
			if (affectParent)
			{
				transform.parent.gameObject.SendMessage("OnOverEvent", SendMessageOptions.DontRequireReceiver);
			}
			else
				SendMessage("OnOverEvent", SendMessageOptions.DontRequireReceiver);
		}
	}
	

	/*************************************************************************
	*************************************************************************/

	void	OnMouseExit()
	{
		if (!blocked)
		{
			if (affectParent)
			{
				transform.parent.gameObject.SendMessage("OnOutEvent", SendMessageOptions.DontRequireReceiver);
			}
			else
				SendMessage("OnOutEvent", SendMessageOptions.DontRequireReceiver);			
		}
	}
	

	/*************************************************************************
	*************************************************************************/

	void	OnMouseDown()
	{
		if (!blocked)
		{
			if (affectParent)
			{
				transform.parent.gameObject.SendMessage("OnDownEvent", SendMessageOptions.DontRequireReceiver);
			}
			else
				SendMessage("OnDownEvent", SendMessageOptions.DontRequireReceiver);			
		}
	}
	

	/*************************************************************************
	*************************************************************************/

	void	OnOver()
	{
		// The colour changes only when an OnOver or OnOut message arrives; the mouse handlers
		// above send differently named messages.
		if (overEffect)
			guiText.material.color = overColor;
	}
	

	/*************************************************************************
	*************************************************************************/

	void	OnOut()
	{
		if (overEffect)
			guiText.material.color = origColor;
	}
	

	/*************************************************************************
	*************************************************************************/

	void	OnDown()
	{
	}
	
	
	/*************************************************************************
	*************************************************************************/

	void	OnBlockGUI(bool blocked)
	{
		// Blocks only the three mouse forwards; OnOver and OnOut still change the colour.
		this.blocked = blocked;
	}
	

	/*************************************************************************
	*************************************************************************/

	void OnSetFontMaterial(Material material)
	{
		guiText.material = material;
	}
}

/*
 * Shows one upgrade in a popup, with picture, topic, description and cost labels each set by its
 * own message. It also keeps the upgrade ID received through OnSetUpgradeID. Each setter looks up
 * its child by name on every call, so the prefab's child names must match.
 */
using UnityEngine;

public class PopupUpgradeInfo : MonoBehaviour {
	public	Transform	guiTextWithoutPixelCorrect;
	public	Font		font;
	public	Material	fontMaterial;
	/// <summary>
	/// Public, so other code or the inspector can read it; OnSetUpgradeID overwrites it.
	/// </summary>
	public int 			upgradeID;

	
	/*************************************************************************
	*************************************************************************/

	void	Awake () 
	{
		GUIGlobal.TranslateForeground(transform.root);
	}
	
	
	/*************************************************************************
	*************************************************************************/

	void	OnSetUpgradeID(int upgradeID)
	{
		this.upgradeID = upgradeID;
	}
	

	/*************************************************************************
	*************************************************************************/

	void	OnSetTexture(Texture2D texture)
	{
		transform.Find("ItemPic").guiTexture.texture = texture;
	}
	
		
	/*************************************************************************
	*************************************************************************/
	
	void	OnSetTopic(string text)
	{
		transform.Find("Topic").guiText.text = text;
	}
	
		
	/*************************************************************************
	*************************************************************************/
	
	void	OnSetDesc(string text)
	{
		transform.Find("Desc").guiText.text = text;
	}
	
	
	/*************************************************************************
	*************************************************************************/

	void	OnSetCost(int cost)
	{
		// The cost is shown as a plain integer with no formatting.
		transform.Find("Cost").guiText.text = cost.ToString();
	}
}

/*
 * Fills an info popup's picture, topic, description and up to seven stat rows. Awake resets rows
 * 1–7, then each OnShowUpgrade call writes one UpgradeItem into a row. IDs 0–4 go to rows 1–5;
 * higher IDs fill rows 6 and 7 in the order of the calls, so the order of calls decides which row
 * each one gets.
 */
using UnityEngine;

public class PopupInfo : MonoBehaviour {

	/// <summary>
	/// Row index of the most recent upgrade written; for IDs above 4 it carries over between calls
	/// to choose the next row.
	/// </summary>
	private int upgradeID;
	private int countUpgrades;
	
	/*************************************************************************
	*************************************************************************/
	
	void	Awake () 
	{
	
		GUIGlobal.TranslateForeground(transform.root);
	
		// Rows 1–5 start with "-" as their value; rows 6–7 start fully blank, including their
		// description label.
		for (int i=1;i<=5;i++){
			transform.Find("Text__" + i.ToString()).guiText.text = "-";
			transform.Find("UpgradeText__" + i.ToString()).guiText.text = "";
	
		}
		
		for (int i=6;i<=7;i++){
			transform.Find("DescText__" + i.ToString()).guiText.text = "";
			transform.Find("Text__" + i.ToString()).guiText.text = "";
			transform.Find("UpgradeText__" + i.ToString()).guiText.text = "";
	
		}
		
	}
	
	/*************************************************************************
	*************************************************************************/
	
	void	OnSetRobotTexture(Texture2D texture)
	{
		transform.Find("RobotPic").guiTexture.texture = texture;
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

	/*****************************************************************
	*******************************************************************/
	void	OnShowUpgrade(UpgradeItem upgrade)
	{
		// Upgrade ids higher than 4 (MAX_TYPE_INDEX) are used by buildings already
	
		if(upgrade.upgradeID >4){
			// Example: the first upgrade with an ID above 4 lands in row 6, whatever rows 1–5 left
			// in the field, and the next one lands in row 7; Awake prepares rows only up to 7.
			if(upgradeID >= 6)
				upgradeID = upgradeID + 1; 
			else
				upgradeID = 6;
		}else{
			// IDs 0–4 map directly to a row one higher: ID 2 goes to row 3.
			upgradeID = upgrade.upgradeID + 1;
		}
		
		string descText = "";
		
		// Picks a localized label by upgrade type; an ID outside 0–13 leaves descText empty.
		switch(upgrade.upgradeID){
			case 0:	descText = Locale.GetInstance().Get("SPEED");
					break; 
			case 1:	descText = Locale.GetInstance().Get("ATTACKRATE");
					break; 
			case 2:	descText = Locale.GetInstance().Get("ATTACKDAMAGE");
					break; 
			case 3:	descText = Locale.GetInstance().Get("ATTACKDISTANCE");
					break; 
			case 4:	descText = Locale.GetInstance().Get("HEALTH");
					break; 
			case 5:	descText = Locale.GetInstance().Get("KOTIME");
					break; 
			case 6:	descText = Locale.GetInstance().Get("CONVERTERTIME");
					break; 
			case 7:	descText = Locale.GetInstance().Get("SHIELDPOWER");
					break; 
			case 8:	descText = Locale.GetInstance().Get("SHIELDRADIUS");
					break; 			
			case 9:	descText = Locale.GetInstance().Get("TRANSPORTTIME");
					break;
			case 10:	descText = Locale.GetInstance().Get("ICETIME");
					break;
			case 11:	descText = Locale.GetInstance().Get("OILEDTIME");
					break;
			case 12:	descText = Locale.GetInstance().Get("RECYCLERMORECREDITS");
					break; 
			case 13:	descText = Locale.GetInstance().Get("SPYMORECREDITS");
					break; 
		}
		
		
		
		transform.Find("DescText__" + upgradeID.ToString()).guiText.text = descText;
		
		// The default value is shown first and is cleared below if the upgrade has been bought.
		transform.Find("Text__" + upgradeID.ToString()).guiText.text = upgrade.defaultImpact.ToString();
		if(upgrade.bought){
			// Example: defaultImpact 10 and upgradeImpact 5 give "+5|15", which goes in the
			// UpgradeText row while the plain Text row is emptied.
			string text = "+" + upgrade.upgradeImpact.ToString() + "|" + (upgrade.defaultImpact + upgrade.upgradeImpact).ToString();
			transform.Find("Text__" + upgradeID.ToString()).guiText.text = "";
			transform.Find("UpgradeText__" + upgradeID.ToString()).guiText.text = text;
		}
	
	}
		
}

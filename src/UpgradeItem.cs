/*
 * Data for one robot upgrade: cost, impacts and a bought flag. Clone makes a member-wise copy.
 */
using UnityEngine;

public class UpgradeItem
{
	public int			upgradeID = 0;
	public string		strUpgradeName = "Name";
	public string		strUpgradeDesc = "Desc";
	public int			cost = 0;
	public int			robotCostRel = 0;
	public float		defaultImpact = 0.0f;
	public float		upgradeImpact = 0.0f;
	
	public bool			bought = false;
	
	public UpgradeItem Clone ()
	{
		// A shallow copy, but every field is a value or an immutable string, so changing a clone
		// leaves the source unchanged.
		return (UpgradeItem)MemberwiseClone ();
	}
};

/*
 * Hides all upgrade icons on wake; OnSetUpgradeType reveals the icon at that index and never
 * hides the others.
 */
using UnityEngine;

public class BottomUpgradeStatus : MonoBehaviour
{
	public Transform[] upgrades;
	
	void Awake ()
	{
		for ( int i=0; i < upgrades.Length; ++i ) {
			upgrades[i].gameObject.active = false;
		}
	}
	
	void OnSetUpgradeType( int upgradeType )
	{
		upgrades[upgradeType].gameObject.active = true;
	}
}

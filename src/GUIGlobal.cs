/*
 * Moves a root transform forward along its local z by the largest z position found among all
 * GUI-tagged objects and their children, including inactive children.
 */
using UnityEngine;

public class GUIGlobal : MonoBehaviour
{
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
	
	public static void TranslateForeground(Transform root)
	{
		// Starting at 0 means negative depths are never used, so the root is never moved backward.
		float z = 0;
		GameObject[] foregroundAssets = GameObject.FindGameObjectsWithTag("GUI");
		foreach (GameObject guiAsset in foregroundAssets)
		{
			Component[] subTransforms = guiAsset.GetComponentsInChildren(typeof(Transform), true);
			foreach (Transform subT in subTransforms)
			{
				if (subT.position.z > z)
				{
					z = subT.position.z;
				}
			}
		}
		root.Translate(0, 0, z);
	}
}

/*
 * A fullscreen toggle button. It starts from the stored setting and applies it at once. Clicks
 * flip only the pending choice and its texture, and that choice reaches the screen and the stored
 * settings only on OnApplyGameSettings.
 */
using UnityEngine;

public class ChooseFullscreen : MonoBehaviour {
	private bool bactive;
	public Texture2D activeTexture;
	public Texture2D inactiveTexture;
	public Texture2D activeTexture_Over;
	public Texture2D inactiveTexture_Over;
	
	void Start () {
		bactive = CommonGlobalData.GetInstance().GetGameFullscreen();
		Screen.fullScreen = bactive;
		guiTexture.texture = (!bactive) ? inactiveTexture : activeTexture;
	}

	void OnMouseDown () {
		bactive = !bactive;
		guiTexture.texture = (!bactive) ? inactiveTexture : activeTexture;
	}
	
	void OnMouseEnter() {
		// Hover textures follow the pending state, and exit restores the plain texture for that
		// state.
		if ( bactive ) guiTexture.texture = activeTexture_Over;
		else guiTexture.texture = inactiveTexture_Over;
	}
	
	void OnMouseExit() {
		if ( bactive ) guiTexture.texture = activeTexture;
		else guiTexture.texture = inactiveTexture;
	}
	
	//-- Apply button onclick event ---------------------------//

	void OnApplyGameSettings()
	{
		Screen.fullScreen = bactive;
		CommonGlobalData.GetInstance().SetGameFullscreen( bactive );
	}
}

/*
 * A language button that grows by 10% and swaps its texture on hover, and on click stores its
 * language and blinks through OnSetFade messages. In intro mode it blocks every language button in
 * the scene, fades the whole root out, then spawns nextNode and destroys its own root. Otherwise
 * it just ends faded in.
 */
using UnityEngine;

public class ChooseLanguage : MonoBehaviour
{
	public Transform nextNode;
	public Language language;
	public Texture2D origTexture;
	public Texture2D overTexture;
	Vector3 origScale;
	Vector3 overScale;
	public bool block = false;
	public bool introMode = true;

	void FadeIn() {
		SendMessage("OnSetFade", true, SendMessageOptions.DontRequireReceiver);
	}
	
	void FadeOut() {
		SendMessage("OnSetFade", false, SendMessageOptions.DontRequireReceiver);
	}
	
	void FadeOutRoot() {
		transform.root.BroadcastMessage ("OnSetFade", false, SendMessageOptions.DontRequireReceiver);
	}
	
	void Awake ()
	{
		origScale = transform.localScale;
		overScale = origScale * 1.1f;
		guiTexture.texture = origTexture;
	}
	
	void OnMouseEnter ()
	{
		if ( block ) return;
		transform.localScale = overScale;
		guiTexture.texture = overTexture;
		SendMessage( "OnOver" , SendMessageOptions.DontRequireReceiver );
	}

	void OnMouseExit ()
	{
		if ( block ) return;
		transform.localScale = origScale;
		guiTexture.texture = origTexture;
		SendMessage( "OnOut" , SendMessageOptions.DontRequireReceiver );
	}

	void OnMouseDown ()
	{
		if ( block ) return;
		SendMessage( "OnDown", SendMessageOptions.DontRequireReceiver );
		// Ten fade steps 0.1 seconds apart, FadeIn at 0.0, 0.2 to 0.8 and FadeOut at 0.1, 0.3 to
		// 0.9, so the button blinks five times within a second.
		float	availLocalize = 0.1f;
		Invoke( "FadeIn" , 0.0f * availLocalize );
		Invoke( "FadeOut", 1.0f * availLocalize );
		Invoke( "FadeIn" , 2.0f * availLocalize );
		Invoke( "FadeOut", 3.0f * availLocalize );
		Invoke( "FadeIn" , 4.0f * availLocalize );
		Invoke( "FadeOut", 5.0f * availLocalize );
		Invoke( "FadeIn" , 6.0f * availLocalize );
		Invoke( "FadeOut", 7.0f * availLocalize );
		Invoke( "FadeIn" , 8.0f * availLocalize );
		Invoke( "FadeOut", 9.0f * availLocalize );
		CommonGlobalData.GetInstance().SetLanguage( language );
		if ( introMode )
		{
			// BLOCK ALL OTHER BUTTONS
			// Every GameObject in the scene gets the message, this one included, so the clicked
			// button is also blocked and fades after a second; the root fades at 1.0 s and the
			// exit follows at 2.0 s.
			foreach ( GameObject go in FindObjectsOfType ( typeof(GameObject) ) ) {
				go.SendMessage( "OnBlockChooseLanguage", SendMessageOptions.DontRequireReceiver );
			}
			// FADE OUT CHOOSE_LANGUAGE
			Invoke( "FadeOutRoot", 10.0f * availLocalize );
			// CHOOSE NEXT
			Invoke( "ExitChooseLanguage", 20.0f * availLocalize );
		}
		else
		{
			// ONLY FADE IN
			Invoke( "FadeIn", 10.0f * availLocalize );
		}
	}
	
	void OnBlockChooseLanguage()
	{
		block = true;
		Invoke( "FadeOut", 1.0f );
	}
	
	void ExitChooseLanguage ()
	{
		Instantiate( nextNode, Vector3.zero, Quaternion.identity );
		Destroy( transform.root.gameObject );
	}
}

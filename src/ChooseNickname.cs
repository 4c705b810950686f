/*
 * Keeps the nickname panel alive across scene loads, fills its Textfield child with the stored
 * nickname on start, and saves the field's origText back on OnApplyGameSettings. When a root
 * object named MuseConfig exists, it broadcasts OnBlockGUI to its children.
 */
using UnityEngine;

public class ChooseNickname : MonoBehaviour
{
	private Transform guiNickname;

	void Awake ()
	{
		// Preserve this object
		DontDestroyOnLoad( transform.root );
		guiNickname = transform.Find( "Textfield" );
	}

	void Start ()
	{
		MainMenuTextfield	mmtf = ( MainMenuTextfield )guiNickname.GetComponent( typeof( MainMenuTextfield ) );
		mmtf.origText = CommonGlobalData.GetInstance().GetNickname();
		mmtf.transform.guiText.text = mmtf.origText;
		if ( GameObject.Find("/MuseConfig") != null ) BroadcastMessage( "OnBlockGUI" , true );
	}

	void OnApplyGameSettings ()
	{
		MainMenuTextfield	mmtf = ( MainMenuTextfield )guiNickname.GetComponent( typeof( MainMenuTextfield ) );
		CommonGlobalData.GetInstance().SetNickname( mmtf.origText );
	}
}

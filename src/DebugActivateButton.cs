/*
 * Releasing key 0 broadcasts LetWarriorOut with Shotgun through root object Base_2's hierarchy.
 */
using UnityEngine;

public class DebugActivateButton : MonoBehaviour {

	void Update () {
		if(Input.GetKeyUp(KeyCode.Alpha0)){

			GameObject button = GameObject.Find ("/Base_2");
			if(button){
				button.BroadcastMessage("LetWarriorOut",EquipType.Shotgun);
			}
		}
	}
}

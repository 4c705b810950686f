/*
 * Plays the meteor explosion sound once, when the object starts.
 */
using UnityEngine;

public class DestroySoundMeteor : MonoBehaviour {

	void Start () {
		SoundController.GetInstance().PlaySound("MeteorExplose");
	}
}

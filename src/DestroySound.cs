/*
 * Plays the robot explosion sound once, when the object starts.
 */
using UnityEngine;

public class DestroySound : MonoBehaviour {

	void Start () {
		SoundController.GetInstance().PlaySound("RobotExplosion");
	}
}

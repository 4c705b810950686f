/*
 * What a sound is, for AudioController's volumes: GUI, robot and object sounds follow the sound
 * volume, music the music volume.
 */
using UnityEngine;

public enum AudioType
{
	AudioGUI,
	AudioRobot,
	AudioObjects,
	AudioMusic
}

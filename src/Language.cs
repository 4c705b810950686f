/*
 * The game's languages. The names are stored as text (PlayerPrefs "language") and read back by
 * name, so they must stay as they are. Nothing is the value before any language was chosen.
 */
using UnityEngine;

public enum Language
{
	Nothing,
	English,
	German,
	French,
	Spain
}

/*
 * Network groups of the game's own. The level's objects use group 31, which is switched off while
 * a level loads; the preloaded models and the specials use a group of their own.
 */
using UnityEngine;

public enum GameNetworkGroup
{
	PRELOAD = 1
}

/*
 * The direction of a fade (FadeEffects): In from transparent to opaque, Out the other way.
 */
using UnityEngine;

public enum Fade
{
	In,
	Out
}

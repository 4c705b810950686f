/*
 * The achievement rows of the web launcher (Achievements/Achi_13 ...): the seven achievements the
 * game reports to the Muse service and the full version.
 */
using UnityEngine;

public class Achievements
{
	public const int NUM_ACHI_DISPLAYED = 8;
}

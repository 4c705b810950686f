/*
 * The user's progress numbers on the Muse service: one number a line of the achievement list, in
 * its order (the seven achievements the game reports and the full version), sent as one
 * ';'-separated line. The last one (the full version) is shown by its achievement row, not as a
 * statistic.
 */
using UnityEngine;

public class Statistics
{
	public const int NUM_STATS = 8;
}

// Stand-in for the Muse games SDK (MuseBase): the game's leaderboard on the Muse service, from
// the scores the game stored on this machine (ScoresManager.SaveScore): each user's best score.
using System.Collections.Generic;
using System.Globalization;
using MuseBaseAPI;

namespace MuseBase
{
    public class LeaderboardEntry
    {
        static LeaderboardEntry instance;

        public string PlayerName { get; private set; }
        // The score as text ("" on an empty place).
        public string Score { get; private set; }

        public static LeaderboardEntry GetInstance()
        {
            if (instance == null)
                instance = new LeaderboardEntry();
            return instance;
        }

        internal static void Reset()
        {
            instance = null;
        }

        // The best count entries of all boards and kinds of score, best first. With fill, places
        // nobody holds are given as empty entries, so there are always count of them.
        public LeaderboardEntry[] GetLeaderboardGlobal(int count, bool fill)
        {
            List<LeaderboardEntry> entries = new List<LeaderboardEntry>();
            foreach (KeyValuePair<StoredUser, long> e in ScoresManager.Ranking(-1, null, 0, count))
                entries.Add(new LeaderboardEntry { PlayerName = e.Key.Name, Score = e.Value.ToString(CultureInfo.InvariantCulture) });
            while (fill && entries.Count < count)
                entries.Add(new LeaderboardEntry { PlayerName = "", Score = "" });
            return entries.ToArray();
        }

        // True: the global leaderboard is the game's default one.
        public bool GetIsDefault()
        {
            return true;
        }
    }
}

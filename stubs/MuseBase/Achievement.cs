// Stand-in for the Muse games SDK (MuseBase): the game's achievements on the Muse service and
// the signed-in user's progress in them. The service's list of this game's achievements is the
// seven the game reports (ScoresManager.SetAchievement) and the full version (a purchase). The
// progress is one number per entry of that list, in its order: 1 if the user has it, else 0 (the
// full version is never bought here), taken from what the game stored on this machine.
using System.Collections.Generic;
using MuseBaseAPI;

namespace MuseBase
{
    public class Achievement
    {
        // Title "+++achi_unlock_pro+++" marks the full-version entry (PodLoader shows it apart).
        static readonly string[,] List =
        {
            { "Cleaner I", "Win the first arena" },
            { "Cleaner II", "Win the second arena" },
            { "Cleaner III", "Win the last arena" },
            { "Miser", "Hold more than 1000 credits" },
            { "Killer", "Kill more than 100 robots in a match" },
            { "Quickie", "Win a match in less than 5 minutes" },
            { "Scorcher", "Score more than 500000 points in a match" },
            { "+++achi_unlock_pro+++", "Unlock the full version" },
        };

        static Achievement instance;
        MuseResponse response;

        // The number the progress must reach.
        public int Stat { get; private set; }
        // Which progress number belongs to this achievement.
        public int Achi_Id { get; private set; }
        // 0: reached when the progress is at least Stat; 1: when it is at most Stat.
        public int Condition { get; private set; }
        public string Text { get; private set; }
        public string Title { get; private set; }

        public static Achievement GetInstance()
        {
            if (instance == null)
                instance = new Achievement();
            return instance;
        }

        internal static void Reset()
        {
            instance = null;
        }

        // Fetches the signed-in user's progress. True if there is a user to fetch it for.
        public bool Download()
        {
            StoredUser user = ScoresManager.SignedIn();
            if (user == null)
            {
                response = MuseResponse.Make(false);
                return false;
            }
            List<string> progress = new List<string>();
            for (int i = 0; i < List.GetLength(0); i++)
            {
                bool has = i < List.GetLength(0) - 1 ? user.Achievements.Contains(List[i, 0])
                                                     : MuseGames.Game.FullVersionPurchased;
                progress.Add(has ? "1" : "0");
            }
            response = MuseResponse.Make(true, string.Join(";", progress));
            return true;
        }

        // True when the download has finished (it finishes at once).
        public bool DownloadStatus()
        {
            return true;
        }

        // The answer of the last download (a failed one before the first).
        public MuseResponse GetResponse()
        {
            return response ?? MuseResponse.Make(false);
        }

        public Achievement[] GetBaseAchievementsText()
        {
            int n = List.GetLength(0);
            Achievement[] all = new Achievement[n];
            for (int i = 0; i < n; i++)
                all[i] = new Achievement { Stat = 1, Achi_Id = i, Condition = 0, Title = List[i, 0], Text = List[i, 1] };
            return all;
        }
    }
}

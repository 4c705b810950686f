// Stand-in for the Muse games SDK (MuseBase): the signed-in user's scores and achievements, and
// the top-users list. Kept in the stand-in's file on this machine; a guest's are not kept.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using MuseBaseAPI;

namespace MuseBase
{
    public static class ScoresManager
    {
        // Downloads the users with the best scores on a board: count users from place start on
        // (0 = the best). type picks the kind of score ("Full", "Demo"); null takes every kind.
        public static WWW GetTopUsers(int board, string type, int start, int count)
        {
            List<string> rows = new List<string>();
            foreach (KeyValuePair<StoredUser, long> e in Ranking(board, type, start, count))
                rows.Add(e.Key.Id.ToString(CultureInfo.InvariantCulture) + ";"
                         + e.Value.ToString(CultureInfo.InvariantCulture) + ";" + e.Key.Name);
            string text = MuseResponse.Format(true, rows);
            return new WWW(LocalStore.WriteAnswer("top_users", text));
        }

        // The users of a GetTopUsers answer, best first (none if the answer failed).
        public static MuseUser[] GetTopUsersHandler(MuseResponse response)
        {
            List<MuseUser> users = new List<MuseUser>();
            if (response != null && response.Success)
            {
                foreach (string row in response.ResponseStrings)
                {
                    string[] f = row.Split(new[] { ';' }, 3);
                    long id, score;
                    if (f.Length == 3 && long.TryParse(f[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out id)
                        && long.TryParse(f[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out score))
                        users.Add(new MuseUser(id, f[2], score));
                }
            }
            return users.ToArray();
        }

        // Unlocks an achievement (by its Muse name) for the signed-in user.
        public static void SetAchievement(string name)
        {
            StoredUser user = SignedIn();
            name = LocalStore.Clean(name);
            if (user == null || name.Length == 0 || user.Achievements.Contains(name))
                return;
            user.Achievements.Add(name);
            LocalStore.Save();
        }

        // Records a score of the signed-in user; a board keeps each user's best score of each type.
        public static void SaveScore(int board, string type, int score)
        {
            StoredUser user = SignedIn();
            if (user == null)
                return;
            var key = (board, LocalStore.Clean(type));
            long best;
            if (user.Scores.TryGetValue(key, out best) && best >= score)
                return;
            user.Scores[key] = score;
            LocalStore.Save();
        }

        internal static StoredUser SignedIn()
        {
            return MuseGames.User == null ? null : LocalStore.Find(MuseGames.User.Id);
        }

        // Users with their best score on the board (board < 0: every board) of the type (null:
        // every type), best first, from place start on, at most count of them.
        internal static List<KeyValuePair<StoredUser, long>> Ranking(int board, string type, int start, int count)
        {
            string kind = type == null ? null : LocalStore.Clean(type);
            List<KeyValuePair<StoredUser, long>> all = new List<KeyValuePair<StoredUser, long>>();
            foreach (StoredUser u in LocalStore.All)
            {
                bool any = false;
                long best = 0;
                foreach (KeyValuePair<(int Board, string Type), long> s in u.Scores)
                {
                    if ((board >= 0 && s.Key.Board != board) || (kind != null && s.Key.Type != kind))
                        continue;
                    best = any ? System.Math.Max(best, s.Value) : s.Value;
                    any = true;
                }
                if (any)
                    all.Add(new KeyValuePair<StoredUser, long>(u, best));
            }
            all.Sort((a, b) => b.Value != a.Value ? b.Value.CompareTo(a.Value)
                                                  : string.CompareOrdinal(a.Key.Name, b.Key.Name));
            start = System.Math.Max(0, start);
            if (start >= all.Count || count <= 0)
                return new List<KeyValuePair<StoredUser, long>>();
            return all.GetRange(start, System.Math.Min(count, all.Count - start));
        }
    }
}

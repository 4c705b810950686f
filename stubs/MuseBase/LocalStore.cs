// Stand-in for the Muse games SDK (MuseBaseAPI): the service's records, kept on this machine.
// There is no Muse server. What the game stores through the SDK (users who signed in, their
// user data, achievements and scores) is kept in one text file, data.txt, in the folder named by
// the environment variable MUSE_STANDIN_DIR (default ~/.muse_standin). That folder also stands
// for the Muse site (MuseGames.BasePath is its file:// URL): answers the SDK hands over as
// downloads (WWW) are written to files in answers/ there, and the site's other pages (the
// service's start-up answer, news, user pictures) are simply not there.
//
// data.txt, one record a line, fields separated by tabs:
//   user         <id> <name>
//   data         <id> <key> <value>
//   achievement  <id> <name>
//   score        <id> <board> <type> <value>
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace MuseBaseAPI
{
    internal sealed class StoredUser
    {
        public long Id;
        public string Name;
        public readonly Dictionary<string, string> Data = new Dictionary<string, string>();
        public readonly List<string> Achievements = new List<string>();
        public readonly Dictionary<(int Board, string Type), long> Scores = new Dictionary<(int Board, string Type), long>();

        public long BestScore()
        {
            long best = 0;
            foreach (long s in Scores.Values)
                best = Math.Max(best, s);
            return best;
        }
    }

    internal static class LocalStore
    {
        static List<StoredUser> users;
        static string loadedFrom;
        static int answerCount;

        public static string Folder
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("MUSE_STANDIN_DIR");
                if (string.IsNullOrEmpty(dir))
                {
                    string home = Environment.GetEnvironmentVariable("HOME");
                    if (string.IsNullOrEmpty(home))
                        home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                    dir = Path.Combine(home, ".muse_standin");
                }
                return dir;
            }
        }

        static string DataFile { get { return Path.Combine(Folder, "data.txt"); } }

        // Forgets what was read, so the next access reads the file again.
        public static void Reload()
        {
            users = null;
            loadedFrom = null;
        }

        static List<StoredUser> Users
        {
            get
            {
                string file = DataFile;
                if (users == null || loadedFrom != file)
                {
                    users = Read(file);
                    loadedFrom = file;
                }
                return users;
            }
        }

        public static StoredUser Find(long id)
        {
            foreach (StoredUser u in Users)
                if (u.Id == id)
                    return u;
            return null;
        }

        // The user of that name (names match without regard to case); a new one if none.
        public static StoredUser FindOrAdd(string name)
        {
            name = Clean(name);
            long next = 1;
            foreach (StoredUser u in Users)
            {
                if (string.Equals(u.Name, name, StringComparison.OrdinalIgnoreCase))
                    return u;
                next = Math.Max(next, u.Id + 1);
            }
            StoredUser added = new StoredUser { Id = next, Name = name };
            Users.Add(added);
            Save();
            return added;
        }

        public static IEnumerable<StoredUser> All { get { return Users; } }

        public static void Save()
        {
            string file = DataFile;
            List<StoredUser> list = Users;
            StringBuilder sb = new StringBuilder();
            foreach (StoredUser u in list)
            {
                Line(sb, "user", u.Id.ToString(), u.Name);
                foreach (KeyValuePair<string, string> d in u.Data)
                    Line(sb, "data", u.Id.ToString(), d.Key, d.Value);
                foreach (string a in u.Achievements)
                    Line(sb, "achievement", u.Id.ToString(), a);
                foreach (KeyValuePair<(int Board, string Type), long> s in u.Scores)
                    Line(sb, "score", u.Id.ToString(), s.Key.Board.ToString(), s.Key.Type, s.Value.ToString());
            }
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                string tmp = file + ".tmp";
                File.WriteAllText(tmp, sb.ToString());
                File.Move(tmp, file, true);
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogWarning("Muse stand-in: cannot write " + file + ": " + e.Message);
            }
        }

        // Writes an answer to a file of its own and gives the file:// URL to download it from.
        public static string WriteAnswer(string kind, string text)
        {
            string dir = Path.Combine(Folder, "answers");
            // A few slots, so an answer still being read is not overwritten by the next one.
            string file = Path.Combine(dir, kind + "_" + (answerCount++ % 4) + ".txt");
            try
            {
                Directory.CreateDirectory(dir);
                File.WriteAllText(file, text);
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogWarning("Muse stand-in: cannot write " + file + ": " + e.Message);
            }
            return new Uri(file).AbsoluteUri;
        }

        // The store's folder as a file:// URL ending in "/": the address of the stand-in's Muse
        // site. Nothing is kept there but data.txt and answers/, so other pages are not found.
        public static string SiteUrl
        {
            get { return new Uri(Path.GetFullPath(Folder).TrimEnd('/') + "/").AbsoluteUri; }
        }

        public static void Reset()
        {
            Reload();
            answerCount = 0;
        }

        // Tabs and line breaks would break the file's lines.
        public static string Clean(string s)
        {
            if (s == null)
                return "";
            return s.Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ').Trim();
        }

        static void Line(StringBuilder sb, params string[] fields)
        {
            for (int i = 0; i < fields.Length; i++)
            {
                if (i > 0)
                    sb.Append('\t');
                sb.Append(Clean(fields[i]));
            }
            sb.Append('\n');
        }

        static List<StoredUser> Read(string file)
        {
            List<StoredUser> list = new List<StoredUser>();
            string[] lines;
            try
            {
                if (!File.Exists(file))
                    return list;
                lines = File.ReadAllLines(file);
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogWarning("Muse stand-in: cannot read " + file + ": " + e.Message);
                return list;
            }

            Dictionary<long, StoredUser> byId = new Dictionary<long, StoredUser>();
            foreach (string line in lines)
            {
                string[] f = line.Split('\t');
                long id;
                if (f.Length < 3 || !long.TryParse(f[1], out id))
                    continue;
                if (f[0] == "user")
                {
                    if (byId.ContainsKey(id))
                        continue;
                    StoredUser u = new StoredUser { Id = id, Name = f[2] };
                    byId[id] = u;
                    list.Add(u);
                    continue;
                }
                StoredUser owner;
                if (!byId.TryGetValue(id, out owner))
                    continue;
                int board;
                long value;
                if (f[0] == "data" && f.Length >= 4)
                    owner.Data[f[2]] = f[3];
                else if (f[0] == "achievement" && !owner.Achievements.Contains(f[2]))
                    owner.Achievements.Add(f[2]);
                else if (f[0] == "score" && f.Length >= 5 && int.TryParse(f[2], out board)
                         && long.TryParse(f[4], out value))
                    owner.Scores[(board, f[3])] = value;
            }
            return list;
        }
    }
}

// Stand-in for the game's highscore web service (http://highscores.example/content/pod_highscores.php) as GUIHighscores
// posts to it (with its salt; Highscores hashes with another secret and is refused): a plain HTTP server on 127.0.0.1
// that keeps the scores in a text file, one "id|score|nickname|yyyy-MM-dd HH:mm:ss" a line. It takes POST forms with field "type":
//   Get                          -> "score|nickname|datetime|..." for the ten best, best first
//   Best    id                   -> "score|nickname|datetime|rank" of that entry ("" if unknown)
//   GetRank score                -> the rank that score has ("1" + the number of better entries)
//   Add     nickname score hash  -> the new entry's id; hash = md5(nickname + score + salt)
//   Update  id score nickname hash -> ""; hash = md5(score + salt); keeps the better score
// A wrong hash answers 403, a bad request 400, an unknown id or path 404. Request targets may be in origin form or
// absolute form (as a client sends them to an http_proxy). Usage: HighscoreServer PORT [FILE] (or HIGHSCORES_FILE).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

public sealed class HighscoreServer : IDisposable
{
    const string Salt = "HIGHSCORE_SALT_PLACEHOLDER", Path = "/content/pod_highscores.php";
    readonly TcpListener listener;
    readonly string file;
    readonly object gate = new object();

    public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

    // Port 0 takes a free one (see Port).
    public HighscoreServer(int port, string file)
    {
        this.file = file;
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        new Thread(Accept) { IsBackground = true }.Start();
    }

    public void Dispose() { listener.Stop(); }

    public static int Main(string[] args)
    {
        int port;
        if (args.Length < 1 || !int.TryParse(args[0], out port)) { Console.Error.WriteLine("usage: HighscoreServer PORT [FILE]"); return 2; }
        string file = args.Length > 1 ? args[1] : Environment.GetEnvironmentVariable("HIGHSCORES_FILE") ?? "highscores.txt";
        HighscoreServer server = new HighscoreServer(port, file);
        Console.WriteLine("highscore stand-in on 127.0.0.1:" + server.Port + ", scores in " + System.IO.Path.GetFullPath(file));
        Thread.Sleep(Timeout.Infinite);
        return 0;
    }

    // A thread a connection: the server may share its process (a test) with a client that needs the thread pool.
    void Accept()
    {
        while (true)
        {
            TcpClient client;
            try { client = listener.AcceptTcpClient(); } catch (Exception) { return; }
            client.ReceiveTimeout = 10000;
            new Thread(() => Serve(client)) { IsBackground = true }.Start();
        }
    }

    void Serve(TcpClient client)
    {
        using (client)
        using (NetworkStream stream = client.GetStream())
        {
            int status = 400;
            string body = "";
            try
            {
                string[] request = ReadLine(stream).Split(' ');
                int length = 0;
                for (string h; (h = ReadLine(stream)) != "";)
                    if (h.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse(h.Substring(15).Trim());
                byte[] content = new byte[length];
                for (int got = 0, n; got < length; got += n)
                    if ((n = stream.Read(content, got, length - got)) == 0) throw new IOException("short body");
                string target = request.Length == 3 ? request[1] : "";
                if (target.StartsWith("http://", StringComparison.OrdinalIgnoreCase)) target = new Uri(target).AbsolutePath;
                if (request[0] != "POST" || target != Path) status = 404;
                else
                {
                    Dictionary<string, string> form = new Dictionary<string, string>();
                    foreach (string pair in Encoding.UTF8.GetString(content).Split('&', StringSplitOptions.RemoveEmptyEntries))
                    {
                        int eq = pair.IndexOf('=');
                        form[WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq))] = eq < 0 ? "" : WebUtility.UrlDecode(pair.Substring(eq + 1));
                    }
                    lock (gate) status = Answer(form, out body);
                }
            }
            catch (Exception) { status = 400; }
            byte[] reply = Encoding.UTF8.GetBytes(body);
            string reason = status == 200 ? "OK" : status == 403 ? "Forbidden" : status == 404 ? "Not Found" : "Bad Request";
            byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + " " + reason + "\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: " + reply.Length + "\r\nConnection: close\r\n\r\n");
            stream.Write(head, 0, head.Length);
            stream.Write(reply, 0, reply.Length);
        }
    }

    static string ReadLine(Stream s)
    {
        StringBuilder line = new StringBuilder();
        for (int b; (b = s.ReadByte()) != '\n';)
        {
            if (b < 0) throw new IOException("closed");
            if (b != '\r') line.Append((char)b);
        }
        return line.ToString();
    }

    sealed class Entry { public int Id, Score; public string Name, Time; }

    int Answer(Dictionary<string, string> form, out string body)
    {
        body = "";
        List<Entry> all = Load();
        string type = Field(form, "type"), score = Field(form, "score"), nickname = Field(form, "nickname").Replace("|", "/").Replace("\n", " ").Replace("\r", " ");
        int id, points;
        Entry e = int.TryParse(Field(form, "id"), out id) ? all.FirstOrDefault(x => x.Id == id) : null;
        bool scored = int.TryParse(score, out points);
        switch (type)
        {
            case "Get":
                body = string.Join("|", all.OrderByDescending(x => x.Score).ThenBy(x => x.Id).Take(10).Select(x => x.Score + "|" + x.Name + "|" + x.Time));
                return 200;
            case "Best":
                if (e != null) body = e.Score + "|" + e.Name + "|" + e.Time + "|" + (1 + all.Count(x => x.Score > e.Score));
                return 200;
            case "GetRank":
                if (!scored) return 400;
                body = (1 + all.Count(x => x.Score > points)).ToString();
                return 200;
            case "Add":
                if (!scored) return 400;
                if (Field(form, "hash") != Md5(Field(form, "nickname") + score + Salt)) return 403;
                e = new Entry { Id = all.Count == 0 ? 1 : all.Max(x => x.Id) + 1, Name = nickname, Score = int.MinValue };
                all.Add(e);
                break;
            case "Update":
                if (!scored) return 400;
                if (Field(form, "hash") != Md5(score + Salt)) return 403;
                if (e == null) return 404;
                if (nickname != "") e.Name = nickname;
                break;
            default:
                return 400;
        }
        if (e.Score < points)
        {
            e.Score = points;
            e.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }
        if (type == "Add") body = e.Id.ToString();
        File.WriteAllLines(file, all.Select(x => x.Id + "|" + x.Score + "|" + x.Name + "|" + x.Time));
        return 200;
    }

    static string Field(Dictionary<string, string> form, string name) { string v; return form.TryGetValue(name, out v) ? v : ""; }

    static string Md5(string s) { return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(s))).ToLowerInvariant(); }

    List<Entry> Load()
    {
        List<Entry> all = new List<Entry>();
        if (!File.Exists(file)) return all;
        foreach (string line in File.ReadAllLines(file))
        {
            string[] f = line.Split('|');
            if (f.Length == 4) all.Add(new Entry { Id = int.Parse(f[0]), Score = int.Parse(f[1]), Name = f[2], Time = f[3] });
        }
        return all;
    }
}

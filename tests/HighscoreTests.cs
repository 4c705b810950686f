using System;
using System.IO;
using Player;
using Xunit;

// The highscore screen against the stand-in service (stubs/HighscoreServer) on a free loopback port, reached
// through http_proxy as the README starts it.
public class HighscoreTests
{
    const string Seed = "1|5000|Alice|2024-03-01 10:00:00\n2|9000|Bob|2024-04-02 11:30:00\n";

    // From the main menu (a fresh desktop start); score > 0 sets UserStatistics "CurrentScores" first, as a
    // finished level leaves it. Returns the output of the commands typed in the menu.
    static string Menu(Session session, string file, int score, params string[] commands)
    {
        string saved = Environment.GetEnvironmentVariable("http_proxy");
        using (HighscoreServer server = file == null ? null : new HighscoreServer(0, file))
            try
            {
                Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + (server == null ? FreePort() : server.Port));
                session.Run("", "wait 6.5", "key Space", "wait 1");
                CommonGlobalData.GetInstance().SetNickname("Zed");
                if (score > 0) UserStatistics.GetInstance().SetStatInt("CurrentScores", score);
                StringWriter output = new StringWriter();
                Program.Run(new StringReader(string.Join("\n", commands)), output);
                return output.ToString();
            }
            finally { Environment.SetEnvironmentVariable("http_proxy", saved); }
    }

    static int FreePort() { using (HighscoreServer gone = new HighscoreServer(0, null)) return gone.Port; }

    static string Screen(string output) { return output.Substring(output.LastIndexOf("--- screen", StringComparison.Ordinal)); }

    static string Scores(string text) { string f = Path.GetTempFileName(); File.WriteAllText(f, text); return f; }

    [Fact]
    public void TheListShowsStoredScoresBestFirst()
    {
        string screen = Screen(Menu(new Session(), Scores(Seed), 0, "click Highscores", "wait 20"));
        Assert.Contains("Label: 1\nLabel: 9000\nLabel: Bob\nLabel: 2024-04-02\nLabel: 2\nLabel: 5000\nLabel: Alice\nLabel: 2024-03-01", screen);
        Assert.Contains("Label: Not ranked yet", screen);
    }

    // Add keeps the returned id; after a restart a better game updates that entry instead of adding one.
    [Fact]
    public void AScoreIsAddedThenItsEntryUpdated()
    {
        string file = Scores(Seed);
        Session session = new Session();
        string screen = Screen(Menu(session, file, 6000, "click Highscores", "wait 20", "click Add to Highscores", "wait 20"));
        Assert.Contains("Label: 2\nLabel: 6000\nLabel: Zed", screen);
        Assert.Equal(3, CommonGlobalData.GetInstance().GetGameID());
        Assert.Contains("ACH_ADDED_HIGHSCORES", File.ReadAllText(Path.Combine(session.Folder, "achievements")));
        screen = Screen(Menu(new Session(session.Folder), file, 12000, "click Highscores", "wait 20", "click Add to Highscores", "wait 20"));
        Assert.Contains("Label: 1\nLabel: 12000\nLabel: Zed", screen);
        Assert.Equal(3, File.ReadAllLines(file).Length);
    }

    [Fact]
    public void WithoutTheServerTheScreenShowsTheErrorAndBackWorks()
    {
        string output = Menu(new Session(), null, 0, "click Highscores", "wait 20", "click Back");
        Assert.Contains("Label: Connection refused", output);
        Assert.Contains("Button: Singleplayer", Screen(output));
    }
}

using System.IO;
using Xunit;

public class WebStartTests
{
    static readonly string[] SignIn = { "click Username", "type alice", "click Password", "type pw", "click Login" };

    // Job 1: the login window comes first; signing in under a name leads through Play and the logo to the main
    // menu, and the nickname is the Muse user's; the corner widget (showLoginButton) welcomes the user and logs out.
    // Guest play is the job 2 test's way in.
    [Fact]
    public void SigningInLeadsToTheMainMenuUnderTheMuseName()
    {
        Session session = new Session();
        string output = session.Run("web", SignIn);
        Assert.Contains("Button: Login (disabled)", output);
        Assert.Contains("Button: Play Demo", output);
        MuseLoginWindow.Instance.showLoginButton = true;
        output = session.Continue("wait 1", "click MuseLogoutWidget");
        Assert.Contains("Label: Welcome, alice\n", output);
        Assert.Contains("Button: Login", Session.Last(output));
        string menu = Session.Last(new Session().Run("web", new[] { "click Play Demo", "wait 1", "click Play", "wait 8" }));
        Assert.Contains("Button: Singleplayer", menu);
        output = new Session().Run("web", SignIn[0], SignIn[1], SignIn[2], SignIn[3], SignIn[4], "wait 1", "click Play", "wait 8");
        Assert.Contains("Button: Singleplayer", Session.Last(output));
        Assert.Equal("alice", CommonGlobalData.GetInstance().GetNickname());
    }

    // Job 2: unpaid, so demo: the main menu says so and single player offers only the tutorial and the demo level,
    // which plays (once the tutorial is done), and whose "next level" is itself.
    [Fact]
    public void UnpaidGameIsTheDemo()
    {
        Session session = new Session();
        string output = session.Run("web", "click Play Demo", "wait 1", "click Play", "wait 8", "click Singleplayer");
        Assert.Contains("Label: 1.1 Demo", output);
        string single = Session.Last(output);
        Assert.Contains("Button: Tutorial", single);
        Assert.Contains("Button: Level 1 (disabled)", single);
        Assert.DoesNotContain("Level 2", single);
        CommonGlobalData.GetInstance().SetSinglePlayerLevel(1);
        session.Continue("wait 1.5", "click Level 1", "click Start", "wait 3", "click BackBtn", "wait 3");
        Assert.Equal("level_1_demo", UnityEngine.Application.loadedLevelName);
        Assert.True(GameLogic.GetInstance().IsGameRunning());
        ((CommonInput)UnityEngine.Object.FindObjectOfType(typeof(CommonInput))).debug = true;   // F3 ends the level as won
        output = session.Continue("key F3", "wait 2", "click BackBtn", "wait 2", "click Next Level", "wait 3");
        Assert.Contains("Button: You win !", output);
        Assert.Contains("--- screen (level_1_demo", Session.Last(output));
    }

    // Job 3: a blank serial keeps the way on disabled; a filled-in activation is refused with its message.
    [Fact]
    public void SerialActivationIsRefused()
    {
        string output = new Session().Run("web-serial", "click Serial Code", "type ABCD-1234", "click Create a username & password",
            "click Username", "type bob", "click Password", "type pw", "click again", "type pw", "click Finish");
        Assert.Contains("Button: Create a username & password (disabled)", output);
        Assert.Contains("Label: This serial code cannot be activated", Session.Last(output));
        Assert.Null(MuseBase.MuseGames.User);
    }

    // Jobs 4 and 5: a signed-in user's scores, stats and achievements go to the stand-in (type "Demo"); the next
    // start's launcher, signed in by its page, shows them: the leaderboard, the user's progress; no news, and buying
    // leaves the game unpaid.
    [Fact]
    public void ScoresGoToMuseAndTheLauncherShowsThem()
    {
        Session session = new Session();
        session.Run("web", SignIn[0], SignIn[1], SignIn[2], SignIn[3], SignIn[4], "wait 1", "click Play", "wait 8");
        UserStatistics.GetInstance().AddStatInt("SumScores", 1200);
        UserStatistics.GetInstance().MatchStarted(0f);
        GameLogic.GetInstance().GetPlayer().money = 1001f;   // a match with more than 1000 credits
        session.Continue("wait 2");
        string data = File.ReadAllText(Path.Combine(session.Folder, "muse", "data.txt"));
        Assert.Contains("score\t1\t0\tDemo\t1200", data);
        Assert.Contains("data\t1\tSumScores\t1200", data);
        string output = session.Run("web alice", "wait 1", "click BuyNow");
        Assert.Contains("GUIText: alice", output);
        Assert.Contains("GUIText: 1200", output);
        Assert.Contains("GUIText: +++achi_accomplished+++\nHold more than 1000 credits (1/1)", output);
        Assert.Contains("GUIText: Win the first arena (0/1)", output);
        Assert.Contains("GUIText: +++achi_unlock_pro+++", Session.Last(output));
        Assert.False(MuseBase.MuseGames.Game.FullVersionPurchased);
    }
}

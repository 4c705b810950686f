using UnityEngine;
using Xunit;

public class MultiplayerTests
{
    static readonly string[] ToMenu = { "wait 6.5", "key Space", "wait 1" };

    static string[] Then(params string[] commands) { return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Concat(ToMenu, commands)); }

    // "Find..." registers this player with the (in-process) master server and the informer shows the search;
    // its abort stops searching and leaves an idle server.
    [Fact]
    public void FindRegistersAndSearchesAndAbortStops()
    {
        Session session = new Session();
        string output = session.Run("", Then("click Multiplayer", "click Find...", "wait 1"));
        Assert.Contains("GUIText: Searching", Session.Last(output));
        MasterServer.RequestHostList(CommonGlobalData.GetInstance().uniqueGameType);
        HostData[] hosts = MasterServer.PollHostList();
        Assert.Single(hosts);
        Assert.Equal("DefaultUser", hosts[0].gameName);

        output = session.Run("", Then("click Multiplayer", "click Find...", "click AbortBtn"));
        Assert.DoesNotContain("Searching", Session.Last(output));
        MasterServer.RequestHostList(CommonGlobalData.GetInstance().uniqueGameType);
        Assert.Empty(MasterServer.PollHostList());
        Assert.True(Network.isServer);
    }

    // A host another peer registered on the master server is found; the status opens the list with its entry.
    [Fact]
    public void AHostFoundOnTheMasterServerShowsInTheList()
    {
        Session session = new Session();
        session.Run("", Then("click Multiplayer", "click Find...", "wait 1"));
        MasterServer.OtherHosts.Add(new HostData { gameType = CommonGlobalData.GetInstance().uniqueGameType, gameName = "Bob", ip = new[] { "192.0.2.7" }, port = 25000 });
        string output = session.Continue("wait 4", "screen", "click Status", "wait 2");
        Assert.Contains("GUIText: 1 found", output);
        Assert.Contains("GUIText: Bob", Session.Last(output));   // the list slid down onto the screen
    }

    // Invitations from the list: a rejection that comes after its invitation was cleared leaves the search going; an
    // invitation cancelled while it connects resumes the game and frees the list for the next; once a found host has
    // left (its entry times out), the entry of the one below moves up and invites that host, and its failure resumes the game.
    [Fact]
    public void InvitationsFromTheListOfFoundHosts()
    {
        Session session = new Session();
        session.Run("", Then("click Multiplayer", "click Find...", "wait 1"));
        NetworkGame.GetInstance().networkView.RPC("RPCInviteRejected", RPCMode.All, "I192.0.2.9:25000");
        foreach (string name in new[] { "Bob", "Carol" })
            MasterServer.OtherHosts.Add(new HostData { gameType = CommonGlobalData.GetInstance().uniqueGameType, gameName = name, ip = new[] { name == "Bob" ? "192.0.2.7" : "192.0.2.8" }, port = 25000 });
        Assert.Contains("GUIText: 2 found", session.Continue("wait 4"));
        GameObject.Find("InGameNetworkInformer(Clone)/Transform").SendMessage("OnEntry0BtnDown");   // Bob's entry, then its Cancel
        NetworkGame.GetInstance().InvitationCanceled("I192.0.2.7:25000");
        Assert.Equal(1f, Time.timeScale);
        MasterServer.OtherHosts.RemoveAt(0);
        string output = session.Continue("wait 70", "click Status", "wait 2", "click Carol", "click Status", "wait 1");
        Assert.Contains("GUIText: Inviting player...\nGUIText: Carol\nGUIText: Failed to connect", Session.Last(output).Replace("\r", ""));
        Assert.Equal(1f, Time.timeScale);
    }

    // Return opens the chat input, the typed line goes out with Return and shows as "nickname: text" for 15 s.
    [Fact]
    public void ChatSendsATypedLineAndShowsItForItsTime()
    {
        string output = new Session().Run("", Then("key Return", "type hello all", "key Return", "wait 10", "screen", "wait 6", "key Return", "key Return"));
        Assert.Contains("> key Return\n--- screen (intro, 8.50 s) ---\nButton: Singleplayer", output.Replace("\r", ""));
        Assert.Contains("GUIText: DefaultUser: hello all", Session.Last(output.Substring(0, output.IndexOf("> wait 6\n"))));
        Assert.DoesNotContain("hello all", Session.Last(output));
    }

    // The lobby, opened as an accepted invitation opens it (NetworkGame.RPCShowLobby): Back cancels to the main menu;
    // the host's choices take effect on its own screen, the last allowed robot type can't be forbidden, and HOST
    // loads the chosen arena, which starts.
    [Fact]
    public void LobbyChoicesTakeEffectAndHostLoadsTheArena()
    {
        Session session = new Session();
        session.Run("", ToMenu);
        NetworkGame.GetInstance().networkView.RPC("RPCShowLobby", RPCMode.All);
        Assert.Contains("Button: Singleplayer", Session.Last(session.Continue("click Back")));
        NetworkGame.GetInstance().networkView.RPC("RPCShowLobby", RPCMode.All);
        string[] icons = new string[13];
        for (int i = 0; i < 13; i++) icons[i] = "click Icon_RID_" + i;
        session.Continue("click Arena_2_Over", "set 1 50");
        session.Continue(icons);
        GameLogic logic = GameLogic.GetInstance();
        Assert.Equal(4, logic.GetMultiLevel());
        Assert.Equal(50, logic.GetMaxPortalPass());
        Assert.Equal(12, System.Linq.Enumerable.Count(System.Linq.Enumerable.Range(0, 13), i => !logic.GetMultiRobotType(i)));
        session.Continue("click Host a game", "wait 5");
        Assert.Equal("arena_mp_2", Application.loadedLevelName);
        Assert.True(GameLogic.GetInstance().IsGameRunning());
    }
}

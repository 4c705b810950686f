using System.IO;
using UnityEngine;
using Xunit;

// Statistics and achievements of the desktop build (UserStatistics_Steam, the SteamWrapper stand-in's file).
public class StatisticsTests
{
    static readonly string[] ToMenu = { "wait 6.5", "key Space", "wait 1" };

    static readonly string[] Counted = { "SumMoney", "SumMatchesWon", "SumMatchesLost", "SumRobotsPassed", "SumArena1Played" };

    // A won match of level 4 is counted (money, robots through the portal, matches won), saved encrypted in
    // PlayerPrefs "stats" and read back the same after a restart; winning the first arena unlocks its achievement.
    [Fact]
    public void AWonMatchIsCountedSavedAndUnlocksItsAchievements()
    {
        Session session = new Session();
        session.Run("", ToMenu);
        CommonGlobalData.GetInstance().SetSinglePlayerLevel(4);
        session.Continue("click Singleplayer", "wait 1.5", "click Level 4", "click Start", "wait 3", "click BackBtn", "wait 60");
        ((CommonInput)Object.FindObjectOfType(typeof(CommonInput))).debug = true;   // F3 ends the level as won
        session.Continue("key F3", "wait 30");
        int[] counted = new int[Counted.Length];
        for (int i = 0; i < Counted.Length; i++) counted[i] = UserStatistics.GetInstance().GetStatInt(Counted[i]);
        Assert.Equal(new[] { 1, 0 }, new[] { counted[1], counted[2] });
        Assert.True(counted[0] > 20 && counted[3] > 0);
        Assert.Contains("ACH_WIN_FIRST_ARENA", File.ReadAllText(Path.Combine(session.Folder, "achievements")));

        session.Run("", ToMenu);
        for (int i = 0; i < Counted.Length; i++) Assert.Equal(counted[i], UserStatistics.GetInstance().GetStatInt(Counted[i]));
    }

    // Starting the game (PressStart) and reading the credits to their end unlock their achievements in Steam.
    [Fact]
    public void GameStartedAndCreditsLookedReachSteam()
    {
        Session session = new Session();
        session.Run("", "wait 6.5", "key Space", "wait 1", "click Credits", "wait 60");
        Assert.Equal(new[] { "ACH_GAME_STARTED", "ACH_CREDITS_LOOKED" }, File.ReadAllLines(Path.Combine(session.Folder, "achievements")));
    }
}

/*
 * Plays single-player levels through the same Session commands and checks live game state between
 * steps: objects found by path or tag, their components, and the GameLogic, CommonGlobalData and
 * SoundController singletons. Level1 reaches the main menu, unlocks level 1, picks and starts it,
 * closes the story popup and then runs the test's own commands, with Console.Error captured into
 * the writer it is given. After that a test moves game time on with session.Continue("wait ...")
 * and reads a side's PlayerInfo through Team. BreakInLinesTests checks the story text's word wrap
 * against fixed inputs and outputs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// A single-player level from the level choice to the game-over screen (desktop start, level 1 unlocked).
public class LevelTests
{
    /// <summary>
    /// The 1.5 s wait lets the level list appear, and the 3 s wait covers loading the level before
    /// the popup is closed.
    /// </summary>
    static readonly string[] ToLevel1 = { "click Singleplayer", "wait 1.5", "click Level 1", "click Start", "wait 3" };

    // Starts level 1 with saved progress, closes the story popup, runs the commands; Debug errors go to Errors.
    static string Level1(Session session, StringWriter errors, params string[] commands)
    {
        // Only errors written during Level1 reach the given writer. The finally restores the
        // stream even if a command throws, so a test that wants later errors must redirect again,
        // as the all-levels test does.
        TextWriter saved = Console.Error;
        Console.SetError(errors);
        try
        {
            session.Run("", "wait 6.5", "key Space", "wait 1");
            // Progress is set between the run to the menu and the level choice, so "Level 1" is
            // offered as enabled when the list is built.
            CommonGlobalData.GetInstance().SetSinglePlayerLevel(1);
            // BackBtn closes the story popup before the test's commands. Level1(s, e, "wait 3")
            // thus sends the five ToLevel1 commands, the click and the wait, seven in all.
            return session.Continue(ToLevel1.Concat(new[] { "click BackBtn" }).Concat(commands).ToArray());
        }
        finally { Console.SetError(saved); }
    }

    /// <summary>
    /// Team(1) is the player's side, whose base is Base_1. Team(2) is the side whose upgrade the AI
    /// command below buys.
    /// </summary>
    static PlayerInfo Team(int team) { return GameLogic.GetInstance().GetPlayer(team); }

    // Sends blanks of the given robot type into the player's base, as the assembly line does with equipped ones.
    static void PlayerRobots(int count, int type)
    {
        // Each message adds one robot of the given type to the base, so PlayerRobots(4, 1) sends
        // four messages with type 1.
        for (int i = 0; i < count; i++) GameObject.Find("/Base_1/Basis").SendMessage("OnWarriorInBase", type);
    }

    [Fact]
    public void Level1LoadsShowsTheStoryAndStartsWithoutErrors()
    {
        StringWriter errors = new StringWriter();
        string output = Level1(new Session(), errors, "wait 3");
        Assert.Contains("--- screen (level_1", output);
        Assert.Contains("GUIText: Loading data ...", output);
        Assert.Contains("GUIText: Congratulati", output);
        Assert.DoesNotContain("BackBtn", Session.Last(output));
        Assert.DoesNotContain("Error", errors.ToString());
    }

    [Fact]
    public void MoneyRisesOverTime()
    {
        Session session = new Session();
        Level1(session, new StringWriter(), "wait 1");
        // Money is read once the level runs. The check accepts a rise of 9 to 11 over the next 15
        // s, leaving room for where the frames fall.
        float money = Team(1).money;
        session.Continue("wait 15");
        Assert.InRange(Team(1).money - money, 9, 11);
    }

    [Fact]
    public void TheAssemblyLineProducesBlankRobots()
    {
        Level1(new Session(), new StringWriter(), "wait 20");
        Transform line = GameObject.Find("/Base_1/AssemblyLine").transform;
        Vector3 start = line.Find("RobotSpawnNode").position;
        // A container counts only once it has moved off the spawn node (!= compares within Unity's
        // small tolerance), so two or more show that production goes on past the first robot.
        Assert.True(line.Cast<Transform>().Count(t => t.name == "AssemblyContainer_1" && t.position != start) >= 2);
    }

    [Fact]
    public void TheAIProducesEquipsAndReleasesItsRobots()
    {
        Session session = new Session();
        Level1(session, new StringWriter(), "wait 20");
        GameObject[] robots = GameObject.FindGameObjectsWithTag("Warrior_Opponent");
        Assert.NotEmpty(robots);
        Assert.Contains(robots, r => r.transform.position.z < 10);   // out of its portal, on the way
        // Each wave queues 3, 4 or 5 blanks (groups 1-3 early in the level, 4-6 later); a blank due in 1000 s holds the queue.
        GameObject ai = GameObject.Find("PlayerOpponentAI");
        PlayerOpponentAI opponent = ai.GetComponent<PlayerOpponentAI>();
        // Resetting the timer makes the 1000 s due time count from now, so that blank holds the
        // queue for the rest of the test.
        opponent.SetGlobalTimer(Time.time);
        opponent.ParseCommand("1000:1:P");
        session.Continue("wait 6");
        HashSet<int> waves = new HashSet<int>();
        // queued starts at the current queue length, so each frame adds the size of the wave it
        // sent, or 0. Thirty frames give enough waves to see one of 5.
        for (int i = 0, queued = opponent.cProduceWarriorsQueue; i < 30; i++)
        {
            ai.SendMessage("OnPauseTime", (object)0f);   // the pause is over: the next frame sends a wave
            session.Continue();
            waves.Add(opponent.cProduceWarriorsQueue - queued);
            queued = opponent.cProduceWarriorsQueue;
        }
        Assert.Contains(5, waves);
        // A command in the documented dotted format reads the same on a machine with a decimal comma.
        CultureInfo culture = CultureInfo.CurrentCulture;
        // de-DE uses a decimal comma, so "0.5" read with the current culture would not give one
        // half. The finally restores the culture even if parsing throws.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            opponent.SetGlobalTimer(Time.time);
            opponent.ParseCommand("0.5:1.0:U:3");
        }
        finally { CultureInfo.CurrentCulture = culture; }
        // One second later the command due at 0.5 s has run, so upgrade 3 of side 2 must be
        // bought.
        session.Continue("wait 1");
        Assert.True(Team(2).gameObj.transform.root.GetComponent<UpgradeLogic>().GetUpgrade(3).bought);
    }

    // How many of the sound's pooled sources (SoundController's children SOUND_0 ... SOUND_5) are playing.
    static int Playing(string sound)
    {
        // A source counts when its child name starts with the sound's name and an underscore and
        // its audio is playing.
        return SoundController.GetInstance().transform.Cast<Transform>().Count(t => t.name.StartsWith(sound + "_") && t.audio.isPlaying);
    }

    [Fact]
    public void RobotsFightAndKillForScores()
    {
        Session session = new Session();
        // No commands follow the popup, so the robots below are sent as soon as the level is
        // running.
        Level1(session, new StringWriter());
        PlayerRobots(1, 3);   // a flamethrower and an oil sprayer: an attack starts its sound once
        PlayerRobots(1, 6);
        PlayerRobots(4, 1);
        bool floated = false;   // the floating score text over the dead robot
        int sprays = 0, sounds = 0;
        // At most 72 steps of 0.5 s, that is 36 s of game time. The loop stops early once a score
        // text has floated and more than two steps have seen a spray.
        for (int i = 0; i < 72 && !(floated && sprays > 2); i++)
        {
            session.Continue("wait 0.5");
            floated |= UnityEngine.Object.FindObjectsOfType(typeof(GUIText)).Any(t => ((GUIText)t).text.StartsWith("+"));
            if (UnityEngine.Object.FindObjectsOfType(typeof(Flame)).Any(f => ((Flame)f).particleEmitter.emit)
                || UnityEngine.Object.FindObjectsOfType(typeof(Emit)).Any(e => ((Emit)e).particleEmitter.emit))
            {
                sprays++;
                // Only steps with a running spray are sampled, and the highest count of playing
                // sources for either attack sound is kept.
                sounds = Math.Max(sounds, Math.Max(Playing("FlameAttack"), Playing("OilAttack")));
            }
        }
        Assert.True(floated && Team(1).robotKilled > 0 && Team(1).scores > 0);
        Assert.True(sprays > 2);
        Assert.InRange(sounds, 1, 2);   // not restarted on every frame of the attack (that keeps all 6 sources playing)
    }

    [Fact]
    public void PassingTheEnemyPortalCountsOnTheHud()
    {
        Session session = new Session();
        Level1(session, new StringWriter());
        PlayerRobots(2, 0);
        session.Continue("wait 35");
        Assert.True(Team(1).portalPassed > 0);
        // Single throws unless exactly one HUD counter belongs to side 1, and its text must be the
        // count written as a plain integer.
        Assert.Equal(Team(1).portalPassed.ToString(), UnityEngine.Object.FindObjectsOfType(typeof(ShowPortalPassed))
            .Cast<ShowPortalPassed>().Single(s => s.teamNumber == 1).GetComponent<GUIText>().text);
    }

    [Fact]
    public void EscapeOpensThePauseMenuAndContinueResumes()
    {
        Session session = new Session();
        string output = Level1(session, new StringWriter(), "key Escape");
        foreach (string button in new[] { "Continue", "Restart", "Options", "Exit" }) Assert.Contains("Button: " + button, Session.Last(output));
        // The pause menu stops game time, and Continue must set it back to normal speed.
        Assert.Equal(0f, Time.timeScale);
        output = session.Continue("click Continue");
        Assert.DoesNotContain("Button: Continue", Session.Last(output));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void LosingByPortalsEndsOnGameOverAndRestartReloads()
    {
        Session session = new Session();
        // No robots are sent, so over 200 s the other side's portal passes decide the game.
        string output = Level1(session, new StringWriter(), "wait 200");
        Assert.Contains("Button: You lose !", output);
        output = session.Continue("click Restart", "wait 1");
        Assert.Contains("--- screen (level_1", output);
        Assert.Equal(-1, Team(1).gameWon);
    }

    [Fact]
    public void WinningUnlocksAndLoadsTheNextLevel()
    {
        Session session = new Session();
        Level1(session, new StringWriter(), "wait 3");
        ((CommonInput)UnityEngine.Object.FindObjectOfType(typeof(CommonInput))).debug = true;   // F3 ends the level as won
        string output = session.Continue("key F3", "wait 2", "click BackBtn", "wait 2");
        Assert.Contains("Button: You win !", output);
        // Progress is raised as soon as the level is won, before "Next Level" is clicked.
        Assert.Equal(2, CommonGlobalData.GetInstance().GetSinglePlayerLevel());
        output = session.Continue("click Next Level", "wait 1");
        Assert.Contains("--- screen (level_2", output);
    }

    [Fact]
    public void EveryLevelNameLoadsAndStartsWithoutErrors()
    {
        StringWriter errors = new StringWriter();
        Session session = new Session();
        Level1(session, errors);
        TextWriter saved = Console.Error;
        // Level1 restored the console stream, so it is redirected again to collect errors from
        // every level into the same writer.
        Console.SetError(errors);
        try
        {
            foreach (string name in new[] { "level_2", "level_3", "level_4", "level_5", "level_6", "level_7", "level_8", "level_9", "level_10",
                "level_11", "level_12", "level_1_demo", "Tutorial", "arena_sp_1_trap", "arena_sp_1_double", "arena_sp_1_double_trap",
                "arena_sp_2_trap", "arena_sp_2_double", "arena_sp_2_double_trap", "arena_sp_3_trap", "arena_sp_3_double",
                "arena_sp_3_double_trap", "arena_mp_1", "arena_mp_1_double", "arena_mp_1_double_trap", "arena_mp_1_trap", "arena_mp_2",
                "arena_mp_2_trap", "arena_mp_3", "arena_mp_3_trap" })
            {
                // Each level is loaded straight from the running game, not through the menu. The
                // first wait covers loading, BackBtn closes a story popup, and the second wait
                // lets the game start.
                GameLogic.GetInstance().LoadGameLevel(name, false);
                string output = session.Continue("wait 3", "click BackBtn", "wait 3");
                Assert.Contains("--- screen (" + name, output);
                // The level name is the assertion's message, so a failure names the level that did
                // not start.
                Assert.True(GameLogic.GetInstance().gameStarted, name);
            }
        }
        finally { Console.SetError(saved); }
        Assert.DoesNotContain("Error", errors.ToString());
    }
}

// The story popups' word wrap (StringUtil.BreakInLines) keeps every character.
public class BreakInLinesTests
{
    /// <summary>
    /// A word longer than the limit is cut at it ("abcdefgh" at 5 gives "abcde" and "fgh"), and the
    /// space at a break becomes the newline. With a limit of 10, "aa bb cc dd ee" keeps the
    /// 11-character "aa bb cc dd" on its first line.
    /// </summary>
    [Theory]
    [InlineData(5, "abcdefgh", "abcde\nfgh")]
    [InlineData(10, "§Freiwilliger, hallo", "§Freiwilli\nger, hallo")]
    [InlineData(5, "abcde fg", "abcde\nfg")]
    [InlineData(10, "aa bb cc dd ee", "aa bb cc dd\nee")]
    [InlineData(5, "abcdefghij kl", "abcde\nfghij\nkl")]
    public void WrapsWithoutLosingText(int maxChars, string text, string wrapped)
    {
        Assert.Equal(wrapped, StringUtil.BreakInLines(maxChars, text));
    }
}

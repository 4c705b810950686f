/*
 * Drives the game from a fresh desktop start through its menus with scripted commands (waits, key
 * presses, clicks, typing, slider settings, screen dumps) passed to Session.Run or
 * Session.Continue, then checks the text the run printed, either all of it or the final part that
 * Session.Last picks out. Then puts the steps that get past the logo and the press-start screen in
 * front of a test's own commands, so those begin in the main menu. Most tests start a fresh
 * Session. The option and progress tests reuse one, whose Folder keeps the saved preferences from
 * run to run, and one of them sets progress on the CommonGlobalData singleton between two runs.
 */
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class DesktopStartTests
{
    /// <summary>
    /// The 6.5 s wait covers the logo, Space leaves the press-start screen, and the last second
    /// lets the main menu appear before any click.
    /// </summary>
    static readonly string[] ToMenu = { "wait 6.5", "key Space", "wait 1" };

    /// <summary>
    /// Then("click Credits") gives four commands in order: "wait 6.5", "key Space", "wait 1",
    /// "click Credits".
    /// </summary>
    static string[] Then(params string[] commands) { return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Concat(ToMenu, commands)); }

    // After the logo a key press leaves the press-start screen, and the main menu stays with its six buttons.
    [Fact]
    public void StartShowsPressAnyKeyThenTheMainMenu()
    {
        string output = new Session().Run("", ToMenu);
        // The press-start text is looked for in the whole output, because the final screen checked
        // next must no longer show it.
        Assert.Contains("GUIText: Press any key to continue ...", output);
        string menu = Session.Last(output);
        Assert.DoesNotContain("Press any key", menu);
        foreach (string button in new[] { "Singleplayer", "Multiplayer", "Highscores", "Options", "Credits", "Exit" })
            Assert.Contains("Button: " + button, menu);
        Assert.Contains("Label: 1.1", menu);
    }

    // A saved French language preference (the installer's choice) has no table of its own: the menu shows the English one.
    [Fact]
    public void AFrenchLanguagePreferenceShowsTheEnglishMenu()
    {
        Session session = new Session();
        // The preference file is written into the session's folder before the run, so the game
        // finds the saved language when it starts.
        System.IO.File.WriteAllText(System.IO.Path.Combine(session.Folder, "playerprefs"), "s\tlanguage\tFrench\n");
        string menu = Session.Last(session.Run("", ToMenu));
        Assert.Contains("Button: Singleplayer", menu);
        Assert.Contains("Button: Exit", menu);
    }

    // Every option is saved through CommonGlobalData and shown again after a restart; a nickname longer than the
    // field takes is cut at 25 characters.
    [Fact]
    public void OptionsAreSavedAndShownAgainAfterARestart()
    {
        Session session = new Session();
        // The first run changes sound, graphics and the nickname and ends by switching to German.
        // The German label checked next shows that the switch took effect in the same run.
        string first = session.Run("", Then("click Options", "click Sound", "set 1 70", "set 2 20", "click Graphics",
            "click Good", "click Fast", "click toggle", "click 1024x768@60", "click 1280x800@60", "click Game",
            "click DefaultUser", "type _abcdefghijklmnopqrstuvwxyz", "key Return", "click choose_lang_german"));
        Assert.Contains("Label: Sprachen zur Auswahl:", Session.Last(first));
        // The same session runs again, so the buttons now have their German names, and each
        // "screen" dumps one option tab so that all three can be checked.
        string second = session.Run("", Then("click Optionen", "click Audio", "screen", "click Grafik", "screen", "click Spiel", "screen"));
        Assert.Contains("Label: Sound - 70%", second);
        Assert.Contains("Label: Musik - 20%", second);
        Assert.Contains("Toggle: [x] (toggle)", second);
        Assert.Contains("Button: Schnell", second);
        Assert.Contains("Button: 1280x800@60", second);
        // "DefaultUser" (11 characters) plus the 27 typed ones would make 38. The field keeps 25,
        // "DefaultUser_abcdefghijklm", and the trailing newline proves nothing follows.
        Assert.Contains("TextField: DefaultUser_abcdefghijklm\n", Session.Last(second));
        Assert.Contains("Button: Einzelspieler", second);
    }

    // Backspace in an emptied nickname field leaves it empty, whatever the caret's blink.
    [Fact]
    public void BackspaceInAnEmptiedFieldLeavesItEmpty()
    {
        System.Collections.Generic.List<string> commands = new System.Collections.Generic.List<string>(Then("click Options", "click Game", "click DefaultUser"));
        // Sixteen presses are five more than the 11 characters of "DefaultUser", so several land
        // on an empty field, and the 0.1 s waits let the caret blink between them.
        for (int i = 0; i < 16; i++) commands.AddRange(new[] { "key Backspace", "wait 0.1" });
        System.IO.StringWriter errors = new System.IO.StringWriter();
        System.IO.TextWriter saved = System.Console.Error;
        // Errors the game writes are collected here. The finally restores the console stream even
        // when the assertion fails, and the collected text is checked only after that.
        System.Console.SetError(errors);
        try { Assert.Contains("TextField: (textfield)", Session.Last(new Session().Run("", commands.ToArray()))); }
        finally { System.Console.SetError(saved); }
        Assert.DoesNotContain("Exception", errors.ToString());
    }

    [Fact]
    public void CreditsScrollAndBackReturnsToTheMenu()
    {
        string output = new Session().Run("", Then("click Credits", "wait 3", "click Back"));
        // The newline makes the match exact, so a texture whose name only begins with CreditsLogo1
        // does not count.
        Assert.Contains("Texture: CreditsLogo1\n", output);
        Assert.Contains("Button: Singleplayer", Session.Last(output));
    }

    [Fact]
    public void QuitAsksNoReturnsYesEndsThePlayer()
    {
        string output = new Session().Run("", Then("click Exit", "click No", "click Exit", "click Yes", "screen"));
        Assert.Contains("Label: Are you sure ?", output);
        // Each command is echoed after "> ", so a screen dump right after "click No" shows the
        // game went on and did not quit.
        Assert.Contains("> click No\n--- screen", output);
        // After Yes the game quits, so the final "screen" command never runs: it is not echoed,
        // and the output ends with the quit notice. Carriage returns are dropped so Windows line
        // ends also match.
        Assert.EndsWith("(the game quit)\n", output.Replace("\r", ""));
        Assert.DoesNotContain("> screen", output);
    }

    // The campaign offers the levels up to the saved progress (PlayerPrefs "level" codeword), the tutorial always;
    // the one chosen loads.
    [Fact]
    public void SingleplayerOffersTheLevelsOfTheSavedProgress()
    {
        Session session = new Session();
        // The first run reaches the menu, and progress is set on the singleton between the two
        // runs, so the level list of the second run reflects level 2.
        session.Run("", ToMenu);
        CommonGlobalData.GetInstance().SetSinglePlayerLevel(2);
        string output = session.Run("", Then("click Singleplayer", "wait 1"));
        string screen = Session.Last(output);
        Assert.Contains("Button: Tutorial\n", screen);
        Assert.Contains("Button: Level 2\n", screen);
        Assert.Contains("Button: Level 3 (disabled)", screen);
        // Continue goes on from the level list just shown, and the screen dump names the loaded
        // scene.
        Assert.Contains("--- screen (level_2,", session.Continue("click Level 2", "click Start", "wait 1"));
    }

    [Fact]
    public void BackFromEveryScreenReturnsToTheMainMenu()
    {
        foreach (string screen in new[] { "Singleplayer", "Multiplayer", "Highscores", "Options" })
        {
            // Each screen gets its own fresh Session, so state left by one screen cannot make
            // another pass or fail.
            string output = new Session().Run("", Then("click " + screen, "click Back"));
            Assert.Contains("Button: Exit", Session.Last(output));
        }
    }
}

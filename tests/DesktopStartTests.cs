using Xunit;

public class DesktopStartTests
{
    // After the logo a key press leaves the press-start screen, and the main menu stays with its six buttons.
    [Fact]
    public void StartShowsPressAnyKeyThenTheMainMenu()
    {
        string output = new Session().Run("", "wait 6.5", "key Space", "wait 1");
        Assert.Contains("GUIText: Press any key to continue ...", output);
        string menu = Session.Last(output);
        Assert.DoesNotContain("Press any key", menu);
        foreach (string button in new[] { "Singleplayer", "Multiplayer", "Highscores", "Options", "Credits", "Exit" })
            Assert.Contains("Button: " + button, menu);
        Assert.Contains("Label: 1.1", menu);
    }
}

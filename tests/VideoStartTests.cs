using Xunit;

public class VideoStartTests
{
    // PlayVideo starts the movie a second after CommonGlobalData's OnChangingUserData, and loads "intro" after 12 s.
    [Fact]
    public void VideoPlaysThenTheIntroLoads()
    {
        string output = new Session().Run("video", "wait 1.5", "wait 11");
        Assert.Contains("--- screen (video, 1.70 s) ---\nGUITexture: Movie Plane", output.Replace("\r", ""));
        Assert.Contains("--- screen (intro,", Session.Last(output));
    }
}

using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the player as a person would: a start, typed commands, and the screen it prints. Each session keeps its
// PlayerPrefs, achievements and Muse data in its own folder, which a later session may reuse (a restart).
public sealed class Session
{
    public readonly string Folder;

    public Session() : this(Path.Combine(Path.GetTempPath(), "session-" + Guid.NewGuid().ToString("N"))) { }
    public Session(string folder)
    {
        Folder = folder;
        Directory.CreateDirectory(folder);
    }

    [System.Runtime.InteropServices.DllImport("libc")]
    static extern int setenv(string name, string value, int overwrite);

    public string Run(string start, params string[] commands)
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Folder, "playerprefs"));
        Environment.SetEnvironmentVariable("STEAM_ACHIEVEMENTS_FILE", Path.Combine(Folder, "achievements"));
        setenv("STEAM_ACHIEVEMENTS_FILE", Path.Combine(Folder, "achievements"), 1);   // the native library reads the C environment
        Environment.SetEnvironmentVariable("MUSE_STANDIN_DIR", Path.Combine(Folder, "muse"));
        // No test dials the highscore host: without a stand-in server of its own, the proxy is a closed local port.
        if (Environment.GetEnvironmentVariable("http_proxy") == null) Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:9");
        Assert.True(Player.Program.Start(start));
        return Continue(commands);
    }

    // More commands in the same run (after a test has acted as another peer or the game would).
    public string Continue(params string[] commands)
    {
        StringWriter output = new StringWriter();
        Player.Program.Run(new StringReader(string.Join("\n", commands)), output);
        return output.ToString();
    }

    // The last screen the output printed.
    public static string Last(string output)
    {
        int at = output.LastIndexOf("--- screen", StringComparison.Ordinal);
        return at < 0 ? output : output.Substring(at);
    }
}

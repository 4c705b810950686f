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

    // A null start goes on with the running game.
    public string Run(string start, params string[] commands)
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Folder, "playerprefs"));
        Environment.SetEnvironmentVariable("STEAM_ACHIEVEMENTS_FILE", Path.Combine(Folder, "achievements"));
        Environment.SetEnvironmentVariable("MUSE_STANDIN_DIR", Path.Combine(Folder, "muse"));
        // No test dials the highscore host: without a stand-in server of its own, the proxy is a closed local port.
        if (Environment.GetEnvironmentVariable("http_proxy") == null) Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:9");
        StringWriter output = new StringWriter();
        if (start != null) Assert.True(Player.Program.Start(start));
        Player.Program.Run(new StringReader(string.Join("\n", commands)), output);
        return output.ToString();
    }

    // The text after the last command's echo: what the screen showed then.
    public static string Last(string output)
    {
        int at = output.LastIndexOf("\n> ", StringComparison.Ordinal);
        return at < 0 ? output : output.Substring(at);
    }
}

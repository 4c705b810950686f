// The player: the engine's part that a game build has and src lacks. Its argument picks the start; then it
// reads one command a line from standard input (click, type, key, wait, screen, quit), runs frames, and prints
// what changed on the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.StandIn;

namespace Player
{
    public static class Program
    {
        // Frames run after a command, so that clicks and keys take effect before the screen is read.
        const float SettleSeconds = 0.2f;

        public static int Main(string[] args)
        {
            string start = args.Length > 0 ? args[0] : "";
            if (start == "userkey") { UserKey.Main(); return 0; }
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            if (!Start(start)) { Console.Error.WriteLine("usage: Player [video|web|userkey]"); return 2; }
            Run(Console.In, Console.Out);
            return 0;
        }

        // Resets the engine and loads the first scene of a start: "" (desktop), "video" or "web".
        public static bool Start(string start)
        {
            Engine.Reset();
            ForgetSingletons();
            Engine.SceneBuilder = Scenes.Build;
            Engine.SceneIndex = Scenes.Index;
            string first;
            switch (start)
            {
                case "": first = "intro"; Application.platform = RuntimePlatform.WindowsPlayer; break;
                case "video": first = "video"; Application.platform = RuntimePlatform.WindowsPlayer; break;
                case "web": first = "web"; Application.platform = RuntimePlatform.WindowsWebPlayer; break;
                default: return false;
            }
            Engine.LoadScene(first);
            return true;
        }

        // A new start is a new process for the game: the static singleton fields of its classes (GameLogic.instance, ...)
        // that point at objects of an earlier start are cleared, so the new scenes' Awake can claim them.
        static void ForgetSingletons()
        {
            foreach (Type type in typeof(GameLogic).Assembly.GetTypes())
                foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!type.ContainsGenericParameters && !f.IsLiteral && !f.IsInitOnly && typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType)) f.SetValue(null, null);
        }

        // Reads commands until the end of input, quit, or the game quits.
        public static void Run(TextReader input, TextWriter output)
        {
            List<string> shown = new List<string>();
            Engine.RunSeconds(SettleSeconds);
            Show(output, shown, true);
            string line;
            while (!Engine.QuitRequested && (line = input.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0) continue;
                output.WriteLine("> " + line);
                if (!Command(line, output, shown)) break;
            }
            output.WriteLine(Engine.QuitRequested ? "(the game quit)" : "(end)");
        }

        static bool Command(string line, TextWriter output, List<string> shown)
        {
            int space = line.IndexOf(' ');
            string verb = space < 0 ? line : line.Substring(0, space);
            string arg = space < 0 ? "" : line.Substring(space + 1);
            switch (verb)
            {
                case "quit": return false;
                case "screen": Show(output, shown, true); return true;
                case "wait":
                    float seconds;
                    if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) { output.WriteLine("wait: seconds?"); return true; }
                    Engine.RunSeconds(seconds);
                    break;
                case "click":
                    if (!GuiDriver.Click(arg) && !GuiDriver.ClickElement(arg)) { output.WriteLine("click: nothing shows \"" + arg + "\""); return true; }
                    Engine.RunSeconds(SettleSeconds);
                    break;
                case "type":
                    GuiDriver.Type(arg);
                    Engine.RunSeconds(SettleSeconds);
                    break;
                case "key":
                    KeyCode key;
                    if (!Enum.TryParse(arg, true, out key)) { output.WriteLine("key: no key \"" + arg + "\""); return true; }
                    GuiDriver.Key(key);
                    Engine.RunSeconds(SettleSeconds);
                    break;
                default:
                    output.WriteLine("commands: click TEXT, type TEXT, key NAME, wait SECONDS, screen, quit");
                    return true;
            }
            Show(output, shown, false);
            return true;
        }

        // Prints the screen when it changed (or always, when asked).
        static void Show(TextWriter output, List<string> shown, bool always)
        {
            List<string> now = GuiDriver.ScreenLines().ToList();
            if (!always && now.SequenceEqual(shown)) { output.WriteLine("(no change)"); return; }
            shown.Clear();
            shown.AddRange(now);
            output.WriteLine("--- screen (" + Application.loadedLevelName + ", " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " s) ---");
            foreach (string l in now) output.WriteLine(l);
        }
    }
}

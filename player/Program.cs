// The player: the engine's part that a game build has and src lacks. Its argument picks the start; then it
// reads one command a line from standard input (click, hover, type, key, set, wait, screen, quit), runs frames, and prints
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
            string start = string.Join(" ", args);
            if (start == "userkey") { UserKey.Main(); return 0; }
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            if (!Start(start)) { Console.Error.WriteLine("usage: Player [video|web [NAME]|web-serial|userkey]"); return 2; }
            Run(Console.In, Console.Out);
            return 0;
        }

        // Resets the engine and loads the first scene of a start: "" (desktop), "video", "web", "web NAME" or "web-serial".
        public static bool Start(string start)
        {
            ResetScriptStatics();
            Engine.Reset();
            string signedIn = start.StartsWith("web ") ? start.Substring(4).Trim() : null;
            if (signedIn != null) start = "web";
            Engine.SceneBuilder = Scenes.Build;
            Engine.SceneIndex = Scenes.Index;
            string first;
            Scenes.Start = start;
            switch (start)
            {
                case "": first = "intro"; Application.platform = RuntimePlatform.WindowsPlayer; break;
                case "video": first = "video"; Application.platform = RuntimePlatform.WindowsPlayer; break;
                // The Muse build's own login window shows only in a standalone player (MuseConfig.IsStandalone); in a
                // web player the page around it signs in: "web NAME", the player as that page, signs NAME in first.
                case "web": case "web-serial": first = "web"; Application.platform = RuntimePlatform.WindowsPlayer; break;
                default: return false;
            }
            if (signedIn != null)
            {
                Application.platform = RuntimePlatform.WindowsWebPlayer;
                MuseBase.LoginManager.Login(signedIn, "");
            }
            Engine.LoadScene(first);
            return true;
        }

        // A start in the same process (tests, a restart) begins as a new process would: the scripts' static fields
        // get back the values their initialisers gave them (an empty collection anew).
        static Dictionary<FieldInfo, object> initialStatics;

        static void ResetScriptStatics()
        {
            if (initialStatics == null)
            {
                initialStatics = new Dictionary<FieldInfo, object>();
                foreach (Type type in typeof(GameLogic).Assembly.GetTypes())
                {
                    if (type.IsGenericTypeDefinition) continue;
                    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(type.TypeHandle);
                    foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsLiteral && !f.IsInitOnly) initialStatics[f] = f.GetValue(null);
                }
            }
            foreach (KeyValuePair<FieldInfo, object> initial in initialStatics)
            {
                System.Collections.ICollection empty = initial.Value as System.Collections.ICollection;
                initial.Key.SetValue(null, empty != null && empty.Count == 0 ? Activator.CreateInstance(empty.GetType()) : initial.Value);
            }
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
                case "hover":
                    if (!GuiDriver.HoverElement(arg)) { output.WriteLine("hover: nothing shows \"" + arg + "\""); return true; }
                    Engine.RunSeconds(SettleSeconds);
                    break;
                case "set":
                    // set N VALUE: moves the N-th scrollbar on the screen (counting from 1) to VALUE.
                    string[] parts = arg.Split(' ');
                    int index;
                    float value;
                    GuiControl[] bars = GuiDriver.LastDrawn.Where(c => c.Kind == "Scrollbar").ToArray();
                    if (parts.Length != 2 || !int.TryParse(parts[0], out index) || index < 1 || index > bars.Length
                        || !float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out value)
                        || !GuiDriver.SetValue(bars[index - 1], value)) { output.WriteLine("set: no scrollbar " + arg); return true; }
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
                    output.WriteLine("commands: click TEXT, hover TEXT, type TEXT, key NAME, set N VALUE, wait SECONDS, screen, quit");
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

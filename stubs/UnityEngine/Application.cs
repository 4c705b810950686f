// Stand-in for the Unity engine (UnityEngine): Application. Levels load at the end of the frame through the
// player's scene table; Quit ends the player.
using UnityEngine.StandIn;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, WindowsWebPlayer = 5, LinuxPlayer = 13, Android = 11 }

    public static class Application
    {
        public static string loadedLevelName = "";
        public static int loadedLevel;
        // The player sets it: a standalone player for the desktop start, a web player for the web start.
        public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
        public static bool isEditor { get { return false; } }
        public static string dataPath { get { return System.AppContext.BaseDirectory; } }

        public static void LoadLevel(string name) { Engine.RequestLoad(name, false); }
        public static void LoadLevelAdditive(string name) { Engine.RequestLoad(name, true); }
        public static bool CanStreamedLevelBeLoaded(string levelName) { return true; }
        public static float GetStreamProgressForLevel(string levelName) { return 1f; }
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
        public static void ExternalEval(string script) { Debug.Log("ExternalEval: " + script); }
        public static void Quit() { Engine.Quit(); }
    }
}

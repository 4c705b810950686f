// Stand-in for the Unity engine (UnityEngine): Input and KeyCode; keys, typed text and mouse clicks come from the player's commands.
using System;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, Delete = 127,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        KeypadEnter = 271, UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        Mouse0 = 323, Mouse1, Mouse2
    }

    // A command's key is down for one frame: GetKeyDown and GetKey that frame, GetKeyUp the next.
    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), held = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static string typed = "";

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static bool anyKeyDown { get { return down.Count > 0 || typed.Length > 0; } }
        public static string inputString { get { return typed; } }

        public static bool GetMouseButton(int button) { return held.Contains(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return down.Contains(KeyCode.Mouse0 + button); }

        // Screen pixels, origin at the bottom left.
        public static Vector3 mousePosition { get { return new Vector3(GuiDriver.mouse.x, Screen.height - GuiDriver.mouse.y, 0f); } }

        public static float GetAxis(string axisName) { return 0f; }

        // All keys and buttons read as released for the rest of the frame; the typed text is dropped.
        public static void ResetInputAxes()
        {
            down.Clear();
            held.Clear();
            up.Clear();
            typed = "";
        }

        internal static void Press(KeyCode key)
        {
            down.Add(key);
            held.Add(key);
            char c = KeyChar(key);
            if (c != '\0') typed += c;
        }

        internal static void TypeText(string text) { typed += text; }

        static char KeyChar(KeyCode key)
        {
            if (key == KeyCode.Return || key == KeyCode.KeypadEnter) return '\r';
            if (key == KeyCode.Backspace) return '\b';
            if (key == KeyCode.Space || (key >= KeyCode.Alpha0 && key <= KeyCode.Alpha9) || (key >= KeyCode.A && key <= KeyCode.Z)) return (char)key;
            return '\0';
        }

        internal static void EndFrame()
        {
            up.Clear();
            up.UnionWith(held);
            held.Clear();
            down.Clear();
            typed = "";
        }

        internal static void Reset()
        {
            down.Clear(); held.Clear(); up.Clear();
            typed = "";
        }
    }
}

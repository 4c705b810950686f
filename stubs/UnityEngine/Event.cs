// Stand-in for the Unity engine (UnityEngine): Event, EventType and GUIUtility, the OnGUI event being processed.
using System;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public enum EventType { MouseDown = 0, MouseUp = 1, KeyDown = 4, Repaint = 7, Layout = 8, Used = 12 }

    public sealed class Event
    {
        public EventType type;
        public KeyCode keyCode;
        public char character;
        internal bool live;                  // the event of an OnGUI pass: its mouse position follows the groups and GUI.matrix
        Vector2 position;

        // The mouse in the coordinates of the current group / scroll view, GUI.matrix undone.
        public Vector2 mousePosition
        {
            get { return live ? GuiDriver.LocalMouse : position; }
            set { position = value; }
        }

        public static Event current { get; internal set; }

        public void Use() { type = EventType.Used; }

        // A KeyDown event for a key name ("return", "a", "escape", ...).
        public static Event KeyboardEvent(string key)
        {
            Event e = new Event { type = EventType.KeyDown };
            KeyCode code;
            if (string.IsNullOrEmpty(key)) return e;
            if (key.Length == 1 && char.IsLetterOrDigit(key[0]))
            {
                e.character = key[0];
                e.keyCode = (KeyCode)char.ToLowerInvariant(key[0]);
            }
            else if (Enum.TryParse(key, true, out code)) e.keyCode = code;
            return e;
        }

        // As Unity: key events are equal by type and key code, mouse events by type and mouse position.
        public override bool Equals(object obj)
        {
            Event o = obj as Event;
            if (o == null) return false;
            if (ReferenceEquals(this, o)) return true;
            if (type != o.type) return false;
            if (type == EventType.KeyDown) return keyCode == o.keyCode;
            if (type == EventType.MouseDown || type == EventType.MouseUp) return mousePosition == o.mousePosition;
            return false;
        }

        public override int GetHashCode() { return ((int)type * 397) ^ (int)keyCode; }

        public override string ToString() { return "Event:" + type + " Character:" + (int)character + " KeyCode:" + keyCode; }
    }

    public static class GUIUtility
    {
        public static int hotControl
        {
            get { return GuiDriver.hotControl; }
            set { GuiDriver.hotControl = value; }
        }
    }
}

// Stand-in for the Unity engine (UnityEngine): GUILayout and GUILayoutOption, a plain one-pass flow layout over the GUI controls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Layout options and a stack of groups that hands each GUILayout control its rect in one pass
    /// before calling the matching GUI control, with SaveState and RestoreState letting GUI.Window
    /// lay out its contents apart.
    /// </summary>
    public sealed class GUILayoutOption
    {
        internal enum Kind { Width, MinHeight, ExpandWidth }
        internal Kind kind;
        internal float value;
    }

    // Controls are placed one after another (left to right in a horizontal group, top to bottom in a vertical one),
    // sized by GUILayout.Width/MinHeight, the style's fixed size, or their text (text fields: a fixed width, so they
    // keep their place, and their focus, while their text changes). FlexibleSpace takes no room.
    public static class GUILayout
    {
        const float Spacing = 4f, CharWidth = 8f, LineHeight = 20f, FieldWidth = 200f;

        sealed class Group
        {
            public bool horizontal, area;
            public float x, y, used, across, width = -1f;
        }

        static List<Group> groups = new List<Group>();

        internal static void ResetState()
        {
            groups = new List<Group> { new Group() };
        }

        internal static object SaveState()
        {
            object saved = groups;
            ResetState();
            return saved;
        }

        internal static void RestoreState(object saved) { groups = (List<Group>)saved; }

        static Group Top
        {
            get
            {
                if (groups.Count == 0) groups.Add(new Group());
                return groups[groups.Count - 1];
            }
        }

        static Rect Next(float w, float h)
        {
            Group g = Top;
            Rect r = g.horizontal ? new Rect(g.x + g.used, g.y, w, h) : new Rect(g.x, g.y + g.used, w, h);
            g.used += (g.horizontal ? w : h) + Spacing;
            g.across = Math.Max(g.across, g.horizontal ? h : w);
            return r;
        }

        static float Option(GUILayoutOption[] options, GUILayoutOption.Kind kind, float otherwise)
        {
            if (options != null) foreach (GUILayoutOption o in options) if (o != null && o.kind == kind) return o.value;
            return otherwise;
        }

        static Rect ControlRect(string text, GUIStyle style, GUILayoutOption[] options, float minWidth = 0f)
        {
            string[] lines = (text ?? "").Split('\n');
            int longest = 0;
            foreach (string l in lines) longest = Math.Max(longest, l.Length);
            // Width is estimated at 8 px a character plus 8, not measured with the style's font as
            // in Unity.
            float w = style != null && style.fixedWidth > 0f ? style.fixedWidth : Math.Max(minWidth, longest * CharWidth + 8f);
            float h = style != null && style.fixedHeight > 0f ? style.fixedHeight : lines.Length * LineHeight;
            w = Option(options, GUILayoutOption.Kind.Width, w);
            h = Math.Max(h, Option(options, GUILayoutOption.Kind.MinHeight, 0f));
            return Next(w, h);
        }

        // ---- options ----
        public static GUILayoutOption Width(float width) { return new GUILayoutOption { kind = GUILayoutOption.Kind.Width, value = width }; }
        public static GUILayoutOption MinHeight(float minHeight) { return new GUILayoutOption { kind = GUILayoutOption.Kind.MinHeight, value = minHeight }; }
        /// <summary>
        /// The value is stored but never read when sizing, so unlike Unity it does not stretch a
        /// control.
        /// </summary>
        public static GUILayoutOption ExpandWidth(bool expand) { return new GUILayoutOption { kind = GUILayoutOption.Kind.ExpandWidth, value = expand ? 1f : 0f }; }

        // ---- areas and groups ----
        public static void BeginArea(Rect screenRect) { BeginArea(screenRect, "", GUIStyle.none); }

        public static void BeginArea(Rect screenRect, string text, GUIStyle style)
        {
            GUI.Box(screenRect, text, style);
            GUI.BeginGroup(screenRect);
            groups.Add(new Group { area = true, width = screenRect.width });
        }

        public static void EndArea()
        {
            while (groups.Count > 1 && !Top.area) groups.RemoveAt(groups.Count - 1);
            if (groups.Count > 1) groups.RemoveAt(groups.Count - 1);
            GUI.EndGroup();
        }

        public static void BeginHorizontal(params GUILayoutOption[] options) { Begin(true, options); }
        public static void BeginVertical(params GUILayoutOption[] options) { Begin(false, options); }
        public static void EndHorizontal() { End(); }
        public static void EndVertical() { End(); }

        static void Begin(bool horizontal, GUILayoutOption[] options)
        {
            Group parent = Top;
            groups.Add(new Group
            {
                horizontal = horizontal,
                x = parent.horizontal ? parent.x + parent.used : parent.x,
                y = parent.horizontal ? parent.y : parent.y + parent.used,
                width = Option(options, GUILayoutOption.Kind.Width, -1f)
            });
        }

        static void End()
        {
            if (groups.Count <= 1 || Top.area)
            {
                Debug.LogError("GUI Error: You are pushing more GUIClips than you are popping. Make sure they are balanced.");
                return;
            }
            Group g = Top;
            groups.RemoveAt(groups.Count - 1);
            float content = Math.Max(0f, g.used - Spacing);
            float w = g.horizontal ? content : g.across;
            float h = g.horizontal ? g.across : content;
            if (g.width >= 0f) w = g.width;
            Next(w, h);
        }

        public static void Space(float pixels)
        {
            Group g = Top;
            g.used += pixels;
        }

        /// <summary>
        /// Empty here, so the next control stays where it is, while Unity's takes up the leftover
        /// space of the group.
        /// </summary>
        public static void FlexibleSpace() { }

        // ---- controls ----
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options)
        {
            StandIn.GuiDriver.Record("Label", text, style, ControlRect(text, style, options));
        }

        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options)
        {
            return GUI.Button(ControlRect(text, style, options), text, style);
        }

        public static string TextField(string text, int maxLength, GUIStyle style, params GUILayoutOption[] options)
        {
            return GUI.DoTextField(ControlRect("", style, options, FieldWidth), text, maxLength, style, '\0');
        }

        public static string PasswordField(string password, char maskChar, int maxLength, GUIStyle style, params GUILayoutOption[] options)
        {
            return GUI.DoTextField(ControlRect("", style, options, FieldWidth), password, maxLength, style, maskChar);
        }
    }
}

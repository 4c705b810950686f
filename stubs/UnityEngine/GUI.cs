// Stand-in for the Unity engine (UnityEngine): GUI, the immediate-mode controls (they record what is drawn and answer the replayed clicks and keys).
using System;
using UnityEngine.StandIn;

namespace UnityEngine
{
    /// <summary>
    /// Immediate-mode controls that record each draw through GuiDriver and answer the current Event
    /// at once, sharing GuiDriver's hot and keyboard control ids across the press and release of a
    /// control.
    /// </summary>
    public static class GUI
    {
        public delegate void WindowFunction(int id);

        static Matrix4x4 currentMatrix = Matrix4x4.identity;
        static GUISkin currentSkin;
        internal static GUISkin builtinSkin = new GUISkin();

        public static Matrix4x4 matrix { get { return currentMatrix; } set { currentMatrix = value; } }
        public static Color color { get; set; }
        public static bool enabled { get; set; }
        public static int depth { get; set; }
        public static GUISkin skin
        {
            get { return currentSkin != null ? currentSkin : builtinSkin; }
            set { currentSkin = value; }
        }

        // Unity starts every behaviour's OnGUI with the default skin, matrix, colour and enabled state.
        internal static void ResetState(int behaviourDepth)
        {
            currentMatrix = Matrix4x4.identity;
            currentSkin = null;
            color = new Color(1f, 1f, 1f, 1f);
            enabled = true;
            depth = behaviourDepth;
        }

        // ---- drawing only ----
        public static void Label(Rect position, string text) { GuiDriver.Record("Label", text, skin.label, position); }
        public static void Label(Rect position, GUIContent content) { Label(position, content == null ? "" : content.text); }
        public static void Box(Rect position, string text) { Box(position, text, skin.box); }
        public static void Box(Rect position, string text, GUIStyle style) { GuiDriver.Record("Box", text, style, position); }
        public static void DrawTexture(Rect position, Texture image) { GuiDriver.Record("Texture", image == null ? "" : image.name, null, position); }

        // ---- controls ----
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            GuiDriver.Record("Button", text, style, position);
            return Pressed(GuiDriver.ControlId("Button", position), position);
        }

        public static bool Toggle(Rect position, bool value, string text)
        {
            GuiControl c = GuiDriver.Record("Toggle", text, skin.toggle, position);
            if (c != null) c.On = value;
            return Pressed(GuiDriver.ControlId("Toggle", position), position) ? !value : value;
        }

        // MouseDown on the rect makes the control hot; the MouseUp over it while it is hot is the click.
        static bool Pressed(int id, Rect position)
        {
            Event e = Event.current;
            if (e == null || !enabled) return false;
            if (e.type == EventType.MouseDown && GuiDriver.Hit(position))
            {
                GuiDriver.hotControl = id;
                e.Use();
            }
            else if (e.type == EventType.MouseUp && GuiDriver.hotControl == id)
            {
                GuiDriver.hotControl = 0;
                e.Use();
                return GuiDriver.Hit(position);
            }
            return false;
        }

        public static string TextField(Rect position, string text, int maxLength)
        {
            return DoTextField(position, text, maxLength, skin.textField, '\0');
        }

        // A click gives the field the keyboard focus; KeyDown events then edit it (characters appended up to
        // maxLength, Backspace deletes). Text longer than maxLength comes back cut to maxLength, as in Unity.
        internal static string DoTextField(Rect position, string text, int maxLength, GUIStyle style, char mask)
        {
            if (text == null) text = "";
            if (maxLength >= 0 && text.Length > maxLength) text = text.Substring(0, maxLength);
            int id = GuiDriver.ControlId("TextField", position);
            GuiDriver.Record(mask == '\0' ? "TextField" : "PasswordField", mask == '\0' ? text : new string(mask, text.Length), style, position);
            Event e = Event.current;
            if (e == null || !enabled) return text;
            if (e.type == EventType.MouseDown && GuiDriver.Hit(position))
            {
                GuiDriver.keyboardControl = id;
                GuiDriver.hotControl = id;
                e.Use();
            }
            else if (e.type == EventType.MouseUp && GuiDriver.hotControl == id)
            {
                GuiDriver.hotControl = 0;
                e.Use();
            }
            else if (e.type == EventType.KeyDown && GuiDriver.keyboardControl == id)
            {
                // Only Backspace and printable characters are handled, always at the end of the
                // text, with no cursor, selection, arrow keys or Delete, unlike Unity's text
                // field, which edits at its cursor.
                if (e.keyCode == KeyCode.Backspace)
                {
                    if (text.Length > 0) text = text.Substring(0, text.Length - 1);
                    e.Use();
                }
                else if (e.character >= ' ' && e.character != (char)127)
                {
                    if (maxLength < 0 || text.Length < maxLength) text += e.character;
                    e.Use();
                }
            }
            return text;
        }

        // The thumb covers [value, value + size] of [leftValue, rightValue]; the value stays in
        // [leftValue, rightValue - size]. A click on the scrollbar centres the thumb on the click.
        public static float HorizontalScrollbar(Rect position, float value, float size, float leftValue, float rightValue)
        {
            float lo = Math.Min(leftValue, rightValue - size), hi = Math.Max(leftValue, rightValue - size);
            value = Mathf.Clamp(value, lo, hi);
            GuiControl c = GuiDriver.Record("Scrollbar", "", skin.horizontalScrollbar, position);
            if (c != null) { c.Value = value; c.Size = size; c.Min = leftValue; c.Max = rightValue; }
            int id = GuiDriver.ControlId("Scrollbar", position);
            Event e = Event.current;
            if (e == null || !enabled) return value;
            // Only the press sets the value; MouseDrag is not handled, so the thumb cannot be
            // dragged as it can in Unity.
            if (e.type == EventType.MouseDown && GuiDriver.Hit(position))
            {
                float f = position.width > 0f ? (GuiDriver.LocalMouse.x - position.x) / position.width : 0f;
                value = Mathf.Clamp(leftValue + f * (rightValue - leftValue) - size / 2f, lo, hi);
                GuiDriver.hotControl = id;
                e.Use();
            }
            else if (e.type == EventType.MouseUp && GuiDriver.hotControl == id)
            {
                GuiDriver.hotControl = 0;
                e.Use();
            }
            return value;
        }

        // ---- groups, scroll views, windows ----
        public static void BeginGroup(Rect position) { GuiDriver.PushGroup(position, Vector2.zero, GuiDriver.Top.scroll); }
        public static void EndGroup() { GuiDriver.PopGroup(); }

        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
        {
            return GuiDriver.BeginScroll(position, scrollPosition, viewRect);
        }
        public static void EndScrollView() { GuiDriver.PopGroup(); }

        // The window's contents are drawn at once, in the window's coordinates, with their own layout.
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
        {
            GuiDriver.Record("Window", text, style, clientRect);
            GuiDriver.PushGroup(clientRect, Vector2.zero, GuiDriver.Top.scroll);
            object layout = GUILayout.SaveState();
            try
            {
                if (func != null) func(id);
            }
            finally
            {
                GUILayout.RestoreState(layout);
                GuiDriver.PopGroup();
            }
            // The rect always comes back as given, so the window never moves here, while in Unity
            // GUI.DragWindow inside the function can move it.
            return clientRect;
        }

        /// <summary>
        /// Empty here, so window order is not kept, unlike Unity, which puts the window in front of
        /// the others.
        /// </summary>
        public static void BringWindowToFront(int windowID) { }
    }
}

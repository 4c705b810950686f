// Stand-in for the Unity engine (UnityEngine): GUIStyle, GUIStyleState, GUIContent, GUISkin, RectOffset, Font, TextAnchor, TextAlignment.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Plain data for styles, skins and content, with the skin looking styles up by name for the
    /// string-to-style conversion.
    /// </summary>
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public enum TextAlignment { Left, Center, Right }

    public class Font : Object { }

    public class RectOffset
    {
        public int left, right, top, bottom;
        public RectOffset() { }
    }

    [System.Serializable]
    public class GUIStyleState
    {
        public Color textColor = new Color(0f, 0f, 0f, 1f);
        public Texture2D background;
    }

    [System.Serializable]
    public class GUIContent
    {
        public string text = "";
        public GUIContent() { }
        public GUIContent(string text) { this.text = text; }
    }

    [System.Serializable]
    public class GUIStyle
    {
        public string name = "";
        public Font font;
        public TextAnchor alignment;
        public RectOffset padding = new RectOffset();
        public float fixedWidth, fixedHeight;
        public GUIStyleState normal = new GUIStyleState(), onNormal = new GUIStyleState(), hover = new GUIStyleState(), onHover = new GUIStyleState();

        public GUIStyle() { }

        public GUIStyle(GUIStyle other)
        {
            if (other == null) return;
            name = other.name;
            font = other.font;
            alignment = other.alignment;
            padding = new RectOffset { left = other.padding.left, right = other.padding.right, top = other.padding.top, bottom = other.padding.bottom };
            fixedWidth = other.fixedWidth;
            fixedHeight = other.fixedHeight;
            normal = Copy(other.normal); onNormal = Copy(other.onNormal); hover = Copy(other.hover); onHover = Copy(other.onHover);
        }

        static GUIStyleState Copy(GUIStyleState s) { return new GUIStyleState { textColor = s.textColor, background = s.background }; }

        static readonly GUIStyle noStyle = new GUIStyle { name = "none" };
        public static GUIStyle none { get { return noStyle; } }

        // A style name means the style so named in the current skin; an unknown name gives a plain style of that name.
        public static implicit operator GUIStyle(string str)
        {
            // Unity reports a style name it cannot find and falls back to its error style; here
            // nothing is reported.
            return GUI.skin.FindStyle(str) ?? new GUIStyle { name = str };
        }

        public override string ToString() { return "GUIStyle '" + name + "'"; }
    }

    // The built-in styles and the custom styles (found by name, case ignored, as Unity).
    public class GUISkin : Object
    {
        public GUIStyle label = new GUIStyle { name = "label" };
        internal GUIStyle box = new GUIStyle { name = "box" };
        internal GUIStyle button = new GUIStyle { name = "button" };
        internal GUIStyle toggle = new GUIStyle { name = "toggle" };
        internal GUIStyle textField = new GUIStyle { name = "textfield" };
        internal GUIStyle horizontalScrollbar = new GUIStyle { name = "horizontalscrollbar" };
        internal GUIStyle window = new GUIStyle { name = "window" };
        public GUIStyle[] customStyles = new GUIStyle[0];

        public GUIStyle FindStyle(string styleName)
        {
            if (string.IsNullOrEmpty(styleName)) return null;
            foreach (GUIStyle s in new[] { label, box, button, toggle, textField, horizontalScrollbar, window })
                if (s != null && string.Equals(s.name, styleName, StringComparison.OrdinalIgnoreCase)) return s;
            if (customStyles != null)
                foreach (GUIStyle s in customStyles)
                    if (s != null && string.Equals(s.name, styleName, StringComparison.OrdinalIgnoreCase)) return s;
            return null;
        }
    }
}

// Stand-in for the Unity engine (UnityEngine): the OnGUI event passes, the record of what was drawn, and what the player's text screen drives.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine.StandIn
{
    // One control drawn in the last Repaint pass. Rect and Visible are screen rects (GUI space: y down, after matrix, groups, scroll).
    public sealed class GuiControl
    {
        public string Kind;      // Button, Label, Box, TextField, PasswordField, Toggle, Scrollbar, Window, Texture
        public string Text;      // the control's text (PasswordField: masked; Texture: the texture's name)
        public string Style;     // the style's name
        public Rect Rect;
        public Rect Visible;     // the part of Rect inside its group / scroll view / the screen
        public bool Enabled;
        public bool Hidden;      // wholly clipped away
        public bool On;          // Toggle
        public float Value, Size, Min, Max;   // Scrollbar
        internal int Scroll = -1;             // scroll view (index in the pass) it sits in

        public override string ToString()
        {
            string t = Text != "" ? Text : "(" + Style + ")";
            if (Kind == "Toggle") t = (On ? "[x] " : "[ ] ") + t;
            if (Kind == "Scrollbar") t = F(Value) + " (" + F(Min) + ".." + F(Max - Size) + ")";
            return Kind + ": " + t + (Enabled ? "" : " (disabled)") + (Hidden ? " (hidden)" : "");
        }

        static string F(float v) { return v.ToString("0.##", CultureInfo.InvariantCulture); }
    }

    public static class GuiDriver
    {
        // ---- per-pass state used by GUI, GUILayout and Event ----
        internal struct Clip { public Vector2 origin; public Rect clip; public int scroll; }
        class ScrollInfo { public Rect clip; public Vector2 pos, max, scale; }

        internal static readonly List<Clip> clips = new List<Clip>();
        internal static Vector2 mouse;               // GUI-space screen position of the mouse
        internal static int hotControl, keyboardControl;
        internal static bool recording;
        static List<GuiControl> drawn = new List<GuiControl>();
        static List<GuiControl> lastDrawn = new List<GuiControl>();
        static readonly List<ScrollInfo> scrolls = new List<ScrollInfo>();
        static int scrollCount;
        static readonly Dictionary<int, Vector2> scrollRequests = new Dictionary<int, Vector2>();
        static readonly Dictionary<MonoBehaviour, int> depths = new Dictionary<MonoBehaviour, int>();
        static readonly Dictionary<Type, MethodInfo> onGui = new Dictionary<Type, MethodInfo>();

        // ---- what the commands queued for the next frame ----
        static bool clickPending;
        static readonly List<Event> keyEvents = new List<Event>();
        static GameObject elementUp;                 // gets OnMouseUp/OnMouseExit at the end of the frame
        static GameObject hovered;                   // under the mouse after a hover command

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Init()
        {
            Engine.GuiPass = Run;
            Engine.FrameEnd += EndFrame;
            Engine.OnReset += Reset;
            Reset();
        }

        static void Reset()
        {
            clips.Clear(); drawn = new List<GuiControl>(); lastDrawn = new List<GuiControl>();
            scrolls.Clear(); scrollRequests.Clear(); depths.Clear(); keyEvents.Clear();
            hotControl = keyboardControl = 0; recording = false; clickPending = false; elementUp = hovered = null;
            Event.current = null;
            Screen.Reset();
            QualitySettings.currentLevel = QualityLevel.Good;
            Input.Reset();
            mouse = new Vector2(Screen.width / 2f, Screen.height / 2f);
            GUI.builtinSkin = new GUISkin();
            GUI.ResetState(0);
        }

        static void EndFrame()
        {
            clickPending = false;
            keyEvents.Clear();
            if (elementUp != null && Engine.IsActive(elementUp))
            {
                elementUp.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
                if (Engine.IsActive(elementUp)) elementUp.SendMessage("OnMouseExit", SendMessageOptions.DontRequireReceiver);
            }
            elementUp = null;
            Input.EndFrame();
        }

        // ---- the passes of one frame ----
        static void Run(List<MonoBehaviour> behaviours)
        {
            int Depth(MonoBehaviour mb) { int d; return depths.TryGetValue(mb, out d) ? d : 0; }
            List<MonoBehaviour> backToFront = behaviours.OrderByDescending(Depth).ToList();
            List<MonoBehaviour> frontToBack = Enumerable.Reverse(backToFront).ToList();

            Pass(new Event { type = EventType.Layout }, backToFront);
            scrollRequests.Clear();
            if (clickPending)
            {
                keyboardControl = 0;
                Pass(new Event { type = EventType.MouseDown }, frontToBack);
                Pass(new Event { type = EventType.MouseUp }, frontToBack);
                hotControl = 0;
            }
            foreach (Event k in keyEvents) Pass(k, frontToBack);
            drawn = new List<GuiControl>();
            scrolls.Clear();
            recording = true;
            Pass(new Event { type = EventType.Repaint }, backToFront);
            recording = false;
            lastDrawn = drawn;
            foreach (MonoBehaviour mb in depths.Keys.Where(b => b == null).ToList()) depths.Remove(mb);
        }

        static void Pass(Event e, List<MonoBehaviour> order)
        {
            e.live = true;
            scrollCount = 0;
            foreach (MonoBehaviour mb in order)
            {
                if (mb == null || !mb.enabled || !Engine.IsActive(mb.gameObject)) continue;
                MethodInfo m;
                if (!onGui.TryGetValue(mb.GetType(), out m)) onGui[mb.GetType()] = m = Engine.FindMethod(mb.GetType(), "OnGUI", new object[0]);
                if (m == null) continue;
                int d;
                GUI.ResetState(depths.TryGetValue(mb, out d) ? d : 0);
                clips.Clear();
                clips.Add(new Clip { origin = Vector2.zero, clip = new Rect(0, 0, Screen.width, Screen.height), scroll = -1 });
                GUILayout.ResetState();
                Event.current = e;
                Engine.Call(mb, m, new object[0]);
                depths[mb] = GUI.depth;
            }
            Event.current = null;
        }

        // ---- coordinates ----
        internal static Clip Top { get { return clips.Count > 0 ? clips[clips.Count - 1] : new Clip { clip = new Rect(0, 0, Screen.width, Screen.height), scroll = -1 }; } }

        internal static Vector2 ToScreen(Vector2 p)
        {
            Matrix4x4 m = GUI.matrix;
            return new Vector2(m.m00 * p.x + m.m01 * p.y + m.m03, m.m10 * p.x + m.m11 * p.y + m.m13);
        }

        internal static Vector2 FromScreen(Vector2 p)
        {
            Matrix4x4 m = GUI.matrix;
            float det = m.m00 * m.m11 - m.m01 * m.m10;
            if (det == 0f) return Vector2.zero;
            float x = p.x - m.m03, y = p.y - m.m13;
            return new Vector2((m.m11 * x - m.m01 * y) / det, (m.m00 * y - m.m10 * x) / det);
        }

        // A rect in the current group's coordinates, on the screen.
        internal static Rect ScreenRect(Rect local)
        {
            Vector2 o = Top.origin;
            Vector2 a = ToScreen(new Vector2(o.x + local.x, o.y + local.y));
            Vector2 b = ToScreen(new Vector2(o.x + local.x + local.width, o.y + local.y + local.height));
            Vector2 c = ToScreen(new Vector2(o.x + local.x + local.width, o.y + local.y));
            Vector2 d = ToScreen(new Vector2(o.x + local.x, o.y + local.y + local.height));
            float x0 = Math.Min(Math.Min(a.x, b.x), Math.Min(c.x, d.x)), x1 = Math.Max(Math.Max(a.x, b.x), Math.Max(c.x, d.x));
            float y0 = Math.Min(Math.Min(a.y, b.y), Math.Min(c.y, d.y)), y1 = Math.Max(Math.Max(a.y, b.y), Math.Max(c.y, d.y));
            return new Rect(x0, y0, x1 - x0, y1 - y0);
        }

        static Rect Intersect(Rect a, Rect b)
        {
            float x0 = Math.Max(a.x, b.x), y0 = Math.Max(a.y, b.y);
            float x1 = Math.Min(a.xMax, b.xMax), y1 = Math.Min(a.yMax, b.yMax);
            return x1 > x0 && y1 > y0 ? new Rect(x0, y0, x1 - x0, y1 - y0) : new Rect(x0, y0, 0, 0);
        }

        static Vector2 Centre(Rect r) { return new Vector2(r.x + r.width / 2f, r.y + r.height / 2f); }

        // Outside the current group's or scroll view's visible part the mouse is nowhere near its controls.
        internal static Vector2 LocalMouse { get { return Top.clip.Contains(mouse) ? FromScreen(mouse) - Top.origin : new Vector2(-10000f, -10000f); } }

        // ---- groups and scroll views (GUI.BeginGroup / BeginScrollView) ----
        internal static void PushGroup(Rect local, Vector2 contentOffset, int scroll)
        {
            Clip top = Top;
            clips.Add(new Clip
            {
                origin = top.origin + new Vector2(local.x, local.y) + contentOffset,
                clip = Intersect(ScreenRect(local), top.clip),
                scroll = scroll
            });
        }

        internal static void PopGroup()
        {
            if (clips.Count > 1) clips.RemoveAt(clips.Count - 1);
            else Debug.LogError("GUI Error: You are popping more GUIClips than you are pushing. Make sure they are balanced.");
        }

        internal static Vector2 BeginScroll(Rect position, Vector2 pos, Rect view)
        {
            int index = scrollCount++;
            Vector2 req;
            if (Event.current != null && Event.current.type == EventType.Layout && scrollRequests.TryGetValue(index, out req)) pos = req;
            Vector2 max = new Vector2(Math.Max(0f, view.width - position.width), Math.Max(0f, view.height - position.height));
            pos = new Vector2(Mathf.Clamp(pos.x, 0f, max.x), Mathf.Clamp(pos.y, 0f, max.y));
            if (recording)
            {
                Rect sr = ScreenRect(position);
                scrolls.Add(new ScrollInfo
                {
                    clip = Intersect(sr, Top.clip), pos = pos, max = max,
                    scale = new Vector2(position.width > 0 ? sr.width / position.width : 1f, position.height > 0 ? sr.height / position.height : 1f)
                });
            }
            PushGroup(position, new Vector2(-pos.x - view.x, -pos.y - view.y), index);
            return pos;
        }

        // ---- controls ----
        // Identity of a control across the passes of a frame and across frames: its kind and screen rect.
        internal static int ControlId(string kind, Rect local) { return IdOf(kind, ScreenRect(local)); }

        static int IdOf(string kind, Rect r)
        {
            int h = string.Format(CultureInfo.InvariantCulture, "{0}|{1:0.#},{2:0.#},{3:0.#},{4:0.#}", kind, r.x, r.y, r.width, r.height).GetHashCode();
            return h == 0 ? 1 : h;
        }

        // The current mouse event lands on this rect (inside the group's clip too).
        internal static bool Hit(Rect local)
        {
            return local.Contains(LocalMouse) && Top.clip.Contains(mouse);
        }

        internal static GuiControl Record(string kind, string text, GUIStyle style, Rect local)
        {
            if (!recording) return null;
            Rect sr = ScreenRect(local);
            Rect vis = Intersect(sr, Top.clip);
            GuiControl c = new GuiControl
            {
                Kind = kind, Text = text ?? "", Style = style == null ? "" : style.name ?? "", Rect = sr, Visible = vis,
                Enabled = GUI.enabled, Hidden = vis.width <= 0f || vis.height <= 0f, Scroll = Top.scroll
            };
            drawn.Add(c);
            return c;
        }

        // ================= the player's side =================

        // The controls drawn in the last Repaint pass, in drawing order.
        public static IList<GuiControl> LastDrawn { get { return lastDrawn.AsReadOnly(); } }

        static bool Interactive(GuiControl c)
        {
            return c.Kind == "Button" || c.Kind == "Toggle" || c.Kind == "TextField" || c.Kind == "PasswordField" || c.Kind == "Scrollbar";
        }

        // Click the enabled control whose text is text (failing that, an empty-text control whose style is named so):
        // MouseDown and MouseUp at its centre in the next frame. The topmost one wins; a control scrolled out of its
        // scroll view is scrolled into view first. False if there is none.
        public static bool Click(string text)
        {
            GuiControl found = Find(c => c.Text == text && Interactive(c)) ?? Find(c => c.Text == text)
                ?? Find(c => c.Text == "" && Interactive(c) && string.Equals(c.Style, text, StringComparison.OrdinalIgnoreCase));
            // A label stands for the first text field drawn after it (as a person reads a form).
            if (found != null && !Interactive(found) && !lastDrawn.Any(c => Interactive(c) && SameRect(c.Rect, found.Rect)))
                found = lastDrawn.Skip(lastDrawn.IndexOf(found)).FirstOrDefault(c => IsField(c) && c.Enabled) ?? found;
            return found != null && ClickAt(found, 0.5f, 0.5f);
        }

        static GuiControl Find(Func<GuiControl, bool> match)
        {
            GuiControl hiddenOne = null;
            for (int i = lastDrawn.Count - 1; i >= 0; i--)
            {
                GuiControl c = lastDrawn[i];
                if (!c.Enabled || !match(c)) continue;
                if (!c.Hidden) return c;
                if (hiddenOne == null && c.Scroll >= 0) hiddenOne = c;
            }
            return hiddenOne;
        }

        // Click a recorded control at a point given as fractions of its rect (0.5, 0.5 = centre).
        public static bool ClickAt(GuiControl c, float fx, float fy)
        {
            if (c == null || !c.Enabled) return false;
            Rect r = c.Rect;
            Rect vis = c.Visible;
            if (c.Scroll >= 0 && c.Scroll < scrolls.Count)
            {
                // bring the point into the scroll view as a user would with its scrollbars
                ScrollInfo s = scrolls[c.Scroll];
                Vector2 want = new Vector2(r.x + r.width * fx, r.y + r.height * fy);
                if (!s.clip.Contains(want))
                {
                    Vector2 d = want - Centre(s.clip);
                    Vector2 pos = new Vector2(Mathf.Clamp(s.pos.x + d.x / s.scale.x, 0f, s.max.x), Mathf.Clamp(s.pos.y + d.y / s.scale.y, 0f, s.max.y));
                    Vector2 moved = new Vector2((pos.x - s.pos.x) * s.scale.x, (pos.y - s.pos.y) * s.scale.y);
                    r = new Rect(r.x - moved.x, r.y - moved.y, r.width, r.height);
                    vis = Intersect(r, s.clip);
                    scrollRequests[c.Scroll] = pos;
                }
            }
            if (vis.width <= 0f || vis.height <= 0f) { scrollRequests.Clear(); return false; }
            Vector2 p = new Vector2(r.x + r.width * fx, r.y + r.height * fy);
            if (!vis.Contains(p)) p = Centre(vis);
            mouse = p;
            clickPending = true;
            Input.Press(KeyCode.Mouse0);
            return true;
        }

        // Move a recorded scrollbar to value (clicking its track where the thumb would centre on it; aimed a hair
        // above value, so code that truncates the result to an int gets value).
        public static bool SetValue(GuiControl scrollbar, float value)
        {
            if (scrollbar == null || scrollbar.Kind != "Scrollbar" || scrollbar.Max == scrollbar.Min) return false;
            float f = (value + 0.01f + scrollbar.Size / 2f - scrollbar.Min) / (scrollbar.Max - scrollbar.Min);
            return ClickAt(scrollbar, Mathf.Clamp01(f), 0.5f);
        }

        // Text into the focused text field (the last text field drawn takes the focus if none has it) and into
        // Input.inputString, for the next frame.
        public static void Type(string text)
        {
            if (string.IsNullOrEmpty(text)) return;
            bool focused = lastDrawn.Any(c => IsField(c) && c.Enabled && FieldId(c) == keyboardControl);
            if (!focused)
            {
                GuiControl last = lastDrawn.LastOrDefault(c => IsField(c) && c.Enabled && !c.Hidden);
                if (last != null) keyboardControl = FieldId(last);
            }
            foreach (char ch in text)
                keyEvents.Add(ch == '\b' ? new Event { type = EventType.KeyDown, keyCode = KeyCode.Backspace }
                                         : new Event { type = EventType.KeyDown, character = ch });
            Input.TypeText(text);
        }

        static bool IsField(GuiControl c) { return c.Kind == "TextField" || c.Kind == "PasswordField"; }

        static int FieldId(GuiControl c) { return IdOf("TextField", c.Rect); }

        // A key down for one frame (GetKeyDown/GetKey that frame, GetKeyUp the next; a KeyDown event for OnGUI).
        public static void Key(KeyCode k)
        {
            Input.Press(k);
            keyEvents.Add(new Event { type = EventType.KeyDown, keyCode = k });
        }

        // Click the GUIText whose text is textOrName, or else the GUIText/GUITexture on the object named so (the
        // topmost): the mouse moves there, OnMouseEnter and OnMouseDown now, mouse button 0 down in the next frame,
        // OnMouseUp and OnMouseExit at its end. False if there is none.
        public static bool ClickElement(string textOrName)
        {
            GameObject go = PointAt(textOrName);
            if (go == null) return false;
            go.SendMessage("OnMouseEnter", SendMessageOptions.DontRequireReceiver);
            if (Engine.IsActive(go)) go.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
            elementUp = go;
            Input.Press(KeyCode.Mouse0);
            return true;
        }

        // The mouse moves onto that element and stays (OnMouseEnter now, OnMouseExit when it moves on).
        public static bool HoverElement(string textOrName)
        {
            GameObject go = PointAt(textOrName);
            if (go == null) return false;
            go.SendMessage("OnMouseEnter", SendMessageOptions.DontRequireReceiver);
            hovered = go;
            return true;
        }

        // Moves the mouse to the element's centre (leaving the one hovered); its object, or null if none shows so.
        // "TEXT #N" (or "TEXT N") is the N-th of the elements the screen shows as TEXT, counted left to right.
        static GameObject PointAt(string textOrName)
        {
            GUIElement hit = null;
            foreach (GUIElement el in Elements())
            {
                GUIText gt = el as GUIText;
                bool match = (gt != null && gt.text == textOrName) || el.gameObject.name == textOrName;
                if (match && (hit == null || el.transform.position.z >= hit.transform.position.z)) hit = el;
            }
            int space = textOrName.LastIndexOf(' '), n;
            if (hit == null && space > 0 && int.TryParse(textOrName.Substring(space + 1).TrimStart('#'), out n) && n >= 1)
                hit = LeftToRight(textOrName.Substring(0, space)).ElementAtOrDefault(n - 1);
            if (hit == null) return null;
            if (hovered != null && Engine.IsActive(hovered)) hovered.SendMessage("OnMouseExit", SendMessageOptions.DontRequireReceiver);
            hovered = null;
            Rect r = hit.GetScreenRect();
            mouse = new Vector2(r.x + r.width / 2f, Screen.height - (r.y + r.height / 2f));
            return hit.gameObject;
        }

        static string Label(GUIElement el) { GUIText gt = el as GUIText; return gt != null ? gt.text : el.gameObject.name; }

        // The elements shown as label, left to right on the screen.
        static List<GUIElement> LeftToRight(string label)
        {
            return Elements().Where(el => Label(el) == label).OrderBy(el => { Rect r = el.GetScreenRect(); return r.x + r.width / 2f; }).ToList();
        }

        static IEnumerable<GUIElement> Elements()
        {
            foreach (GameObject go in Engine.SceneObjects)
            {
                if (!Engine.IsActive(go)) continue;
                foreach (Component c in go.GetComponents(typeof(GUIElement)))
                {
                    GUIElement el = c as GUIElement;
                    if (el == null || !el.enabled) continue;
                    if (el is GUIText && string.IsNullOrEmpty(((GUIText)el).text)) continue;
                    if (el is GUITexture && ((GUITexture)el).texture == null) continue;
                    Rect r = el.GetScreenRect();   // wholly off screen: not seen, not clicked
                    if (r.xMax < 0f || r.x > Screen.width || r.yMax < 0f || r.y > Screen.height) continue;
                    yield return el;
                }
            }
        }

        // One line per control drawn in the last Repaint pass, then one per GUIText with text and GUITexture with a
        // texture on an active object and at least partly on screen ("(hidden)" when faded to alpha 0; " #N" after
        // the N-th, left to right, of two or more shown alike).
        // A button drawn without text and labelled by the labels drawn over it shows as "Button: LABEL";
        // repeats of the same control at the same place (outlined labels) show once; empty labels and boxes not at all.
        public static IEnumerable<string> ScreenLines()
        {
            List<string> lines = new List<string>();
            GuiControl prev = null;
            for (int i = 0; i < lastDrawn.Count; i++)
            {
                GuiControl c = lastDrawn[i];
                if (c.Kind == "Button" && c.Text == "")
                {
                    int j = i + 1;
                    while (j < lastDrawn.Count && lastDrawn[j].Kind == "Label" && SameRect(lastDrawn[j].Rect, c.Rect)) j++;
                    if (j > i + 1)
                    {
                        string label = lastDrawn[j - 1].Text;
                        GuiControl shown = new GuiControl { Kind = "Button", Text = label, Style = c.Style, Enabled = c.Enabled, Hidden = c.Hidden };
                        lines.Add(shown.ToString());
                        prev = lastDrawn[j - 1];
                        i = j - 1;
                        continue;
                    }
                }
                bool repeat = prev != null && prev.Kind == c.Kind && prev.Text == c.Text && SameRect(prev.Rect, c.Rect);
                prev = c;
                if (repeat) continue;
                if (c.Text == "" && (c.Kind == "Label" || c.Kind == "Box" || c.Kind == "Window" || c.Kind == "Texture")) continue;
                lines.Add(c.ToString());
            }
            foreach (GUIElement el in Elements())
            {
                GUIText gt = el as GUIText;
                float alpha = gt != null ? gt.material.color.a : ((GUITexture)el).color.a;
                List<GUIElement> alike = LeftToRight(Label(el));
                lines.Add((gt != null ? "GUIText: " : "GUITexture: ") + Label(el) + (alike.Count > 1 ? " #" + (alike.IndexOf(el) + 1) : "")
                    + (alpha <= 0f ? " (hidden)" : ""));
            }
            return lines;
        }

        static bool SameRect(Rect a, Rect b)
        {
            return Math.Abs(a.x - b.x) < 0.01f && Math.Abs(a.y - b.y) < 0.01f && Math.Abs(a.width - b.width) < 0.01f && Math.Abs(a.height - b.height) < 0.01f;
        }
    }
}

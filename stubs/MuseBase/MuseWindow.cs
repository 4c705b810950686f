// Stand-in for the Muse games SDK (Muse.Tools): a GUI window the SDK's screens are drawn in.
// A struct, so a field of it needs no construction; a new one is open.
using UnityEngine;

namespace Muse.Tools
{
    public struct MuseWindow
    {
        public enum Position
        {
            Center,
        }

        public enum Depth
        {
            Front,
        }

        const int WindowId = 0x4D757365;

        public Position Vertical;
        public Position Horizontal;
        public GUI.WindowFunction Function;
        public Depth layering;
        bool closed;

        public bool IsOpen { get { return !closed; } }

        public void Open()
        {
            closed = false;
        }

        public void Close()
        {
            closed = true;
        }

        // Draws the window (it fills the screen, so it is centred both ways) with Function as
        // its contents, in front of other windows.
        public void Draw()
        {
            if (closed || Function == null)
                return;
            GUI.Window(WindowId, new Rect(0, 0, Screen.width, Screen.height), Function, "", GUIStyle.none);
            if (layering == Depth.Front)
                GUI.BringWindowToFront(WindowId);
        }
    }
}

// Stand-in for the Unity engine (UnityEngine): Screen, Resolution, QualitySettings and QualityLevel; they keep their values, nothing is shown.
using System;

namespace UnityEngine
{
    public struct Resolution
    {
        public int width;
        public int height;
        public int refreshRate;

        public override string ToString() { return width + " x " + height + " @ " + refreshRate + "Hz"; }
    }

    public static class Screen
    {
        const int DefaultWidth = 1680, DefaultHeight = 1050, DefaultRefresh = 60;
        static int screenWidth = DefaultWidth, screenHeight = DefaultHeight, refresh = DefaultRefresh;
        /// <summary>
        /// These three modes are fixed in this stub, whereas Unity's resolutions lists the modes
        /// the connected display reports.
        /// </summary>
        static readonly int[,] modes = { { 1024, 768 }, { 1280, 800 }, { 1680, 1050 } };

        public static int width { get { return screenWidth; } }
        public static int height { get { return screenHeight; } }
        public static bool fullScreen { get; set; }
        public static bool showCursor { get; set; } = true;

        // The display's modes, smallest first (a new array each call, as Unity).
        public static Resolution[] resolutions
        {
            get
            {
                Resolution[] all = new Resolution[modes.GetLength(0)];
                for (int i = 0; i < all.Length; i++) all[i] = new Resolution { width = modes[i, 0], height = modes[i, 1], refreshRate = DefaultRefresh };
                return all;
            }
        }

        public static Resolution currentResolution
        {
            get { return new Resolution { width = screenWidth, height = screenHeight, refreshRate = refresh }; }
        }

        public static void SetResolution(int width, int height, bool fullscreen) { SetResolution(width, height, fullscreen, 0); }

        /// <summary>
        /// Width, height and fullScreen change at once in this stub, whereas Unity applies a
        /// resolution switch only when the current frame ends.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
        {
            if (width <= 0 || height <= 0) return;
            screenWidth = width;
            screenHeight = height;
            fullScreen = fullscreen;
            refresh = preferredRefreshRate > 0 ? preferredRefreshRate : DefaultRefresh;
        }

        internal static void Reset()
        {
            screenWidth = DefaultWidth;
            screenHeight = DefaultHeight;
            refresh = DefaultRefresh;
            fullScreen = false;
            showCursor = true;
        }
    }

    public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

    public static class QualitySettings
    {
        public static QualityLevel currentLevel { get; set; } = QualityLevel.Good;

        public static void IncreaseLevel() { if (currentLevel < QualityLevel.Fantastic) currentLevel++; }
        public static void DecreaseLevel() { if (currentLevel > QualityLevel.Fastest) currentLevel--; }
    }
}

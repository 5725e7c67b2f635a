// This project's own plain stand-ins (not Unity's code) for what only a device, a display or the
// editor would act on: Screen, Cursor, SystemInfo and Gizmos keep the values set on
// them and return them; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum FullScreenMode { ExclusiveFullScreen = 0, FullScreenWindow = 1, MaximizedWindow = 2, Windowed = 3 }
    public enum CursorLockMode { None = 0, Locked = 1, Confined = 2 }
    public enum CursorMode { Auto = 0, ForceSoftware = 1 }

    public partial struct RefreshRate
    {
        public uint numerator, denominator;
    }

    public partial struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public int refreshRate { get; set; }
        public RefreshRate refreshRateRatio { get; set; }
        public override string ToString() => $"{width} x {height} @ {refreshRate}Hz";
    }

    public static partial class Screen
    {
        static Resolution current = new Resolution { width = 1920, height = 1080, refreshRate = 60, refreshRateRatio = new RefreshRate { numerator = 60, denominator = 1 } };
        static FullScreenMode mode = FullScreenMode.FullScreenWindow;
        static Resolution[] modes;

        public static int width => current.width;
        public static int height => current.height;
        public static float dpi => 96f;
        public static Resolution currentResolution => current;
        /// <summary>The display's modes: those the host set (EngineHost.SetDisplayModes), else the resolution it has.</summary>
        public static Resolution[] resolutions => modes != null ? (Resolution[])modes.Clone() : new[] { current };
        public static bool fullScreen { get => mode != FullScreenMode.Windowed; }
        public static void SetResolution(int width, int height, bool fullscreen) => SetResolution(width, height, fullscreen ? FullScreenMode.FullScreenWindow : FullScreenMode.Windowed);
        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate) => SetResolution(width, height, fullscreen);
        public static void SetResolution(int width, int height, FullScreenMode fullscreenMode)
        {
            current.width = width; current.height = height; mode = fullscreenMode;
        }

        internal static void SetModes(Resolution[] displayModes) => modes = displayModes;

        /// <summary>A new start opens at 1920x1080 full screen on a display with that one mode, until the host sets others.</summary>
        internal static void ResetDisplay()
        {
            current = new Resolution { width = 1920, height = 1080, refreshRate = 60, refreshRateRatio = new RefreshRate { numerator = 60, denominator = 1 } };
            mode = FullScreenMode.FullScreenWindow;
            modes = null;
        }
    }

    public static partial class Cursor
    {
        public static bool visible { get; set; } = true;
        public static CursorLockMode lockState { get; set; }
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { }
    }


    public static partial class SystemInfo
    {
        public static bool usesReversedZBuffer => false;
    }

    /// <summary>Plain: there is no rendered frame to capture, so no file is written.</summary>
    public static partial class ScreenCapture
    {
        public static void CaptureScreenshot(string filename) { }
    }

    public static partial class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawRay(Vector3 from, Vector3 direction) { }
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }
}

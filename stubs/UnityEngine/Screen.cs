// Stand-in for the Unity engine: Screen, a fixed-size screen that the host may resize.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; private set; } = 1024;

        public static int height { get; private set; } = 768;

        public static float dpi { get; set; } = 132f;

        public static bool fullScreen { get; set; } = true;

        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;

        /// <summary>Seconds before the device dims, or SleepTimeout.NeverSleep / SystemSetting.</summary>
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }
}

// Stand-in for the Unity engine: game time, advanced by EngineHost.Step.
namespace UnityEngine
{
    /// <summary>
    /// Game time that moves only when Advance is called, so realtimeSinceStartup counts stepped
    /// time, unlike Unity, where it reads the real clock.
    /// </summary>
    public static class Time
    {
        private static float scale = 1f;

        internal static double PreciseTime;
        internal static double PreciseRealtime;
        internal static double LevelLoadTime;

        public static float time
        {
            get { return (float)PreciseTime; }
        }

        public static float deltaTime { get; internal set; }

        public static int frameCount { get; internal set; }

        public static float realtimeSinceStartup
        {
            get { return (float)PreciseRealtime; }
        }

        public static float timeSinceLevelLoad
        {
            get { return (float)(PreciseTime - LevelLoadTime); }
        }

        public static float timeScale
        {
            get { return scale; }
            set { scale = value < 0f ? 0f : value; }
        }

        internal static void Advance(float unscaledDelta)
        {
            deltaTime = unscaledDelta * scale;
            PreciseTime += deltaTime;
            PreciseRealtime += unscaledDelta;
            frameCount++;
        }

        internal static void Reset()
        {
            scale = 1f;
            PreciseTime = 0.0;
            PreciseRealtime = 0.0;
            LevelLoadTime = 0.0;
            deltaTime = 0f;
            frameCount = 0;
        }
    }
}

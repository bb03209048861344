// Stand-in for the Unity engine: RenderSettings, the scene's lighting values (kept, nothing is drawn).
namespace UnityEngine
{
    public static class RenderSettings
    {
        public static Color ambientLight { get; set; }

        public static bool fog { get; set; }

        public static Color fogColor { get; set; }

        public static float fogDensity { get; set; }
    }
}

// Stand-in for the Unity engine: Screen, a fixed-size screen that the host may resize.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; private set; } = 1024;

        public static int height { get; private set; } = 768;
    }
}

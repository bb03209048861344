// Stand-in for the Unity engine: GUIStyle, how a GUI control looks (kept, not drawn).
namespace UnityEngine
{
    public class GUIStyle
    {
        public GUIStyle()
        {
        }

        public GUIStyleState normal { get; set; } = new GUIStyleState();
    }
}

// Stand-in for the Unity engine: GUIStyle, how a GUI control looks (kept, not drawn).
namespace UnityEngine
{
    public class GUIStyle
    {
        public GUIStyle()
        {
        }

        public GUIStyle(GUIStyle other)
        {
            normal.background = other.normal.background;
            normal.textColor = other.normal.textColor;
            fontSize = other.fontSize;
            wordWrap = other.wordWrap;
        }

        public GUIStyleState normal { get; set; } = new GUIStyleState();

        public int fontSize { get; set; }

        public bool wordWrap { get; set; }
    }
}

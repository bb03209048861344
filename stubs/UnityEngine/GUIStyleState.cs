// Stand-in for the Unity engine: GUIStyleState, a GUIStyle's background and text colour in one state.
namespace UnityEngine
{
    public class GUIStyleState
    {
        public Texture2D background { get; set; }
    }
}

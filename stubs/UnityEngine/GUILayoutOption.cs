// Stand-in for the Unity engine: GUILayoutOption, a size hint for a laid-out control (ignored).
namespace UnityEngine
{
    public sealed class GUILayoutOption
    {
        internal GUILayoutOption()
        {
        }
    }
}

// Stand-in for the Unity engine: GUILayout, automatically laid-out controls that draw nothing.
namespace UnityEngine
{
    public static class GUILayout
    {
        public static void BeginArea(Rect screenRect)
        {
        }

        public static void EndArea()
        {
        }

        public static void Label(string text, params GUILayoutOption[] options)
        {
            GUI.Label(new Rect(0f, 0f, 0f, 0f), text);
        }
    }
}

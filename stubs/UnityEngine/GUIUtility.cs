// Stand-in for the Unity engine: the GUI utility's system copy buffer, kept in memory (no system clipboard here).
namespace UnityEngine
{
    public static class GUIUtility
    {
        public static string systemCopyBuffer { get; set; } = string.Empty;
    }
}

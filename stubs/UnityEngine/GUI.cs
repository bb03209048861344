// Stand-in for the Unity engine: GUI, immediate-mode controls that draw nothing; a button answers a press the host queued.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        private static readonly List<string> queuedPresses = new List<string>();

        /// <summary>Drawing order of the current OnGUI (lower draws on top).</summary>
        public static int depth { get; set; }

        public static bool enabled { get; set; } = true;

        public static bool Button(Rect position, string text)
        {
            return TakePress(text);
        }

        public static void Label(Rect position, string text)
        {
        }

        public static void Label(Rect position, Texture image, GUIStyle style)
        {
        }

        public static void Box(Rect position, string text)
        {
        }

        /// <summary>Host side: the next button with this text (while enabled) answers true, once.</summary>
        public static void QueueButtonPress(string text)
        {
            queuedPresses.Add(text);
        }

        internal static bool TakePress(string text)
        {
            if (!enabled || text == null)
            {
                return false;
            }
            return queuedPresses.Remove(text);
        }
    }
}

// Stand-in for the Unity engine: Input, read from the key, mouse, touch and axis state that the host fills.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// The host presses and releases keys and mouse buttons and sets touches, axes and the
    /// accelerometer between frames. A press or release is seen by GetKeyDown / GetKeyUp in the
    /// first frame that asks after it, and only in that frame; GetKey holds from press to release.
    /// </summary>
    public static class Input
    {
        private static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();
        private static readonly Dictionary<KeyCode, Edge> keyDowns = new Dictionary<KeyCode, Edge>();
        private static readonly Dictionary<KeyCode, Edge> keyUps = new Dictionary<KeyCode, Edge>();
        private static readonly HashSet<int> heldButtons = new HashSet<int>();
        private static Touch[] currentTouches = new Touch[0];

        public static Vector3 mousePosition { get; private set; }

        public static int touchCount
        {
            get { return currentTouches.Length; }
        }

        public static bool GetKey(KeyCode key)
        {
            return heldKeys.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return SeenThisFrame(keyDowns, key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return SeenThisFrame(keyUps, key);
        }

        public static bool GetMouseButton(int button)
        {
            return heldButtons.Contains(button);
        }

        public static Touch GetTouch(int index)
        {
            return currentTouches[index];
        }

        #region Host side

        public static void PressKey(KeyCode key)
        {
            if (heldKeys.Add(key))
            {
                keyDowns[key] = new Edge();
            }
        }

        public static void ReleaseKey(KeyCode key)
        {
            if (heldKeys.Remove(key))
            {
                keyUps[key] = new Edge();
            }
        }

        /// <summary>The fingers on the screen from now on (none when called with nothing).</summary>
        public static void SetTouches(params Touch[] touches)
        {
            currentTouches = touches != null ? (Touch[])touches.Clone() : new Touch[0];
        }

        #endregion

        /// <summary>
        /// True in the frame that first asks after the press or release. The edge binds to that
        /// frame's count on the first question, so it doesn't matter when the frame counter moves.
        /// </summary>
        private static bool SeenThisFrame<T>(Dictionary<T, Edge> edges, T key)
        {
            Edge edge;
            if (!edges.TryGetValue(key, out edge))
            {
                return false;
            }
            int frame = Time.frameCount;
            if (edge.Frame == null)
            {
                edge.Frame = frame;
            }
            if (edge.Frame.Value != frame)
            {
                edges.Remove(key);
                return false;
            }
            return true;
        }

        private class Edge
        {
            public int? Frame;
        }
    }
}

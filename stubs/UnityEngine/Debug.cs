// Stand-in for the Unity engine: Debug, writes log lines to standard output; drawing does nothing.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static bool isDebugBuild
        {
            // Fixed at true here, whereas in Unity it is false in a release build.
            get { return true; }
        }

        public static void Log(object message)
        {
            Write("Log", message);
        }

        public static void Log(object message, Object context)
        {
            Write("Log", message);
        }

        public static void LogWarning(object message)
        {
            Write("Warning", message);
        }

        public static void LogWarning(object message, Object context)
        {
            Write("Warning", message);
        }

        public static void LogError(object message)
        {
            Write("Error", message);
        }

        public static void LogError(object message, Object context)
        {
            Write("Error", message);
        }

        public static void LogException(Exception exception)
        {
            Write("Exception", exception);
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }

        private static void Write(string level, object message)
        {
            Console.Out.WriteLine("[" + level + "] " + (message == null ? "Null" : message.ToString()));
        }
    }
}

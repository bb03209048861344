// Stand-in for the Unity engine: AndroidJavaObject, a Java object on an Android device that isn't here.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Each call is logged to standard output and answers the default of its type. A call that
    /// answers a Java object answers another stand-in object, so chained calls go on logging.
    /// </summary>
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args)
        {
            JavaClassName = className;
            Log("new " + className, args);
        }

        /// <summary>The Java class named when this object was made, or what the call that returned it named.</summary>
        public string JavaClassName { get; private set; }

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            Log(JavaClassName + "." + methodName, args);
            return Answer<ReturnType>(methodName);
        }

        public FieldType Get<FieldType>(string fieldName)
        {
            Log("get " + JavaClassName + "." + fieldName, null);
            return Answer<FieldType>(fieldName);
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            Log("get static " + JavaClassName + "." + fieldName, null);
            return Answer<FieldType>(fieldName);
        }

        public void Dispose()
        {
        }

        private static T Answer<T>(string memberName)
        {
            if (typeof(T) == typeof(AndroidJavaObject))
            {
                return (T)(object)new AndroidJavaObject(memberName, true);
            }
            return default(T);
        }

        /// <summary>An object handed back by a call: made without logging a constructor.</summary>
        private AndroidJavaObject(string memberName, bool returned)
        {
            JavaClassName = memberName;
        }

        /// <summary>Writes the call; args null means a field access (no argument list).</summary>
        private static void Log(string what, object[] args)
        {
            if (args == null)
            {
                Console.WriteLine("[Android device not present] " + what);
                return;
            }
            string[] shown = new string[args.Length];
            for (int i = 0; i < shown.Length; i++)
            {
                shown[i] = args[i] != null ? args[i].ToString() : "null";
            }
            Console.WriteLine("[Android device not present] " + what + "(" + string.Join(", ", shown) + ")");
        }
    }
}

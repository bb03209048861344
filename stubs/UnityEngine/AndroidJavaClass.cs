// Stand-in for the Unity engine: AndroidJavaClass, a Java class on an Android device that isn't here.
namespace UnityEngine
{
    /// <summary>Static calls and fields, logged and answered as AndroidJavaObject answers them.</summary>
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}

// Stand-in for the Unity engine: SystemInfo, the device the game runs on (the host machine here).
namespace UnityEngine
{
    public static class SystemInfo
    {
        public static string deviceModel
        {
            get { return System.Environment.MachineName; }
        }

        public static string operatingSystem
        {
            get { return System.Runtime.InteropServices.RuntimeInformation.OSDescription; }
        }
    }
}

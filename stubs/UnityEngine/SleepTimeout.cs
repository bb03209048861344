// Stand-in for the Unity engine: SleepTimeout, the special values of Screen.sleepTimeout.
namespace UnityEngine
{
    public sealed class SleepTimeout
    {
        public const int SystemSetting = -2;
    }
}

// Stand-in for the Unity engine: PlayMode, which animations Play and CrossFade stop.
namespace UnityEngine
{
    public enum PlayMode
    {
        StopSameLayer = 0,
        StopAll = 4
    }
}

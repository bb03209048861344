// Stand-in for the Unity engine: NavMeshPathStatus, whether a path reaches its target.
namespace UnityEngine
{
    public enum NavMeshPathStatus
    {
        PathComplete = 0,
        PathPartial = 1,
        PathInvalid = 2
    }
}

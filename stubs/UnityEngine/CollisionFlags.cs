// Stand-in for the Unity engine: CollisionFlags, where a CharacterController touched something in its last Move.
namespace UnityEngine
{
    [System.Flags]
    public enum CollisionFlags
    {
        None = 0,
        Sides = 1,
        Above = 2,
        Below = 4
    }
}

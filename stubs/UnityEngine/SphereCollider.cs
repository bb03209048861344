// Stand-in for the Unity engine: SphereCollider, a ball in its object's space (queried by its bounding box).
namespace UnityEngine
{
}

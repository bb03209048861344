// Stand-in for the Unity engine: NavMesh, path queries over a walkable world with no obstacles.
namespace UnityEngine
{
    public static class NavMesh
    {
        /// <summary>Nothing blocks the way here: the path goes straight from source to target.</summary>
        public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int passableMask, NavMeshPath path)
        {
            path.SetCorners(new Vector3[] { sourcePosition, targetPosition }, NavMeshPathStatus.PathComplete);
            return true;
        }
    }
}

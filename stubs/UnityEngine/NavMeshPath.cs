// Stand-in for the Unity engine: NavMeshPath, the corners of a path and whether it is complete.
namespace UnityEngine
{
    public sealed class NavMeshPath
    {
        private Vector3[] cornerList = new Vector3[0];

        public NavMeshPath()
        {
            status = NavMeshPathStatus.PathInvalid;
        }

        public Vector3[] corners
        {
            get { return (Vector3[])cornerList.Clone(); }
        }

        public NavMeshPathStatus status { get; internal set; }

        internal void SetCorners(Vector3[] newCorners, NavMeshPathStatus newStatus)
        {
            cornerList = (Vector3[])newCorners.Clone();
            status = newStatus;
        }
    }
}

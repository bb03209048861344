// Stand-in for the Unity engine: OffMeshLinkData, the link an agent is on (or about to take).
namespace UnityEngine
{
    public struct OffMeshLinkData
    {
        public bool valid { get; private set; }

        public Vector3 endPos { get; private set; }

        public OffMeshLink offMeshLink { get; private set; }
    }
}

// Stand-in for the Unity engine: OffMeshLinkData, the link an agent is on (or about to take).
namespace UnityEngine
{
    public struct OffMeshLinkData
    {
        public OffMeshLinkData(OffMeshLink link, Vector3 startPos, Vector3 endPos)
        {
            offMeshLink = link;
            this.startPos = startPos;
            this.endPos = endPos;
            valid = true;
            activated = link == null || link.activated;
        }

        public bool valid { get; private set; }

        public bool activated { get; private set; }

        public Vector3 startPos { get; private set; }

        public Vector3 endPos { get; private set; }

        public OffMeshLink offMeshLink { get; private set; }
    }
}

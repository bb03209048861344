// Stand-in for the Unity engine: OffMeshLink, a jump between two points that agents may take; keeps its settings.
namespace UnityEngine
{
    public class OffMeshLink : Component
    {
        public bool occupied { get; internal set; }

        /// <summary>The cost of crossing; negative means the area's own cost.</summary>
        public float costOverride { get; set; } = -1f;

        public Transform startTransform { get; set; }

        public Transform endTransform { get; set; }
    }
}

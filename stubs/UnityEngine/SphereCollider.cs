// Stand-in for the Unity engine: SphereCollider, a ball in its object's space (queried by its bounding box).
namespace UnityEngine
{
    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }

        public float radius { get; set; } = 0.5f;

        public override Bounds bounds
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                float largest = Mathf.Max(Mathf.Abs(scale.x), Mathf.Max(Mathf.Abs(scale.y), Mathf.Abs(scale.z)));
                float diameter = 2f * radius * largest;
                return new Bounds(transform.TransformPoint(center), new Vector3(diameter, diameter, diameter));
            }
        }
    }
}

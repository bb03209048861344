// Stand-in for the Unity engine: Collider, a shape that Physics queries find through its bounds.
namespace UnityEngine
{
    public class Collider : Component
    {
        private bool colliderEnabled = true;

        public bool enabled
        {
            get { return colliderEnabled; }
            set { colliderEnabled = value; }
        }

        public bool isTrigger { get; set; }

        /// <summary>
        /// The world box the queries test against. A plain collider is a unit box around its
        /// object, scaled with it; the shaped colliders override this.
        /// </summary>
        public virtual Bounds bounds
        {
            get { return new Bounds(transform.position, transform.lossyScale); }
        }

        public Vector3 ClosestPointOnBounds(Vector3 position)
        {
            Bounds box = bounds;
            return Vector3.Min(Vector3.Max(position, box.min), box.max);
        }

        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            return Physics.CastAgainst(this, ray, 0f, maxDistance, out hitInfo);
        }
    }
}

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
    }
}

// Stand-in for the Unity engine: CharacterController, moves its object by the motion asked (no collision response).
namespace UnityEngine
{
    public class CharacterController : Collider
    {
        public Vector3 center { get; set; }

        public float radius { get; set; } = 0.5f;

        public float height { get; set; } = 2f;

        public Vector3 velocity { get; private set; }

        public CollisionFlags collisionFlags { get; private set; }

        public override Bounds bounds
        {
            get
            {
                float diameter = 2f * radius;
                return new Bounds(transform.TransformPoint(center), new Vector3(diameter, Mathf.Max(height, diameter), diameter));
            }
        }

        /// <summary>
        /// Moves the object by motion. Nothing blocks it; a downward or level move counts as
        /// standing on the ground.
        /// </summary>
        public CollisionFlags Move(Vector3 motion)
        {
            transform.position = transform.position + motion;
            velocity = Time.deltaTime > 0f ? motion / Time.deltaTime : Vector3.zero;
            collisionFlags = motion.y <= 0f ? CollisionFlags.Below : CollisionFlags.None;
            return collisionFlags;
        }
    }
}

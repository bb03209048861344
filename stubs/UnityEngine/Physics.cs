// Stand-in for the Unity engine: Physics queries, answered from the bounding boxes of the scene's colliders.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics
    {
        public const int IgnoreRaycastLayer = 1 << 2;
        public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;
        public const int AllLayers = ~0;

        /// <summary>The nearest hit of a ball of the radius swept along the ray (against each collider's box grown by the radius).</summary>
        public static bool SphereCast(Ray ray, float radius, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            RaycastHit[] hits = SphereCastAll(ray, radius, maxDistance, layerMask);
            hitInfo = default(RaycastHit);
            if (hits.Length == 0)
            {
                return false;
            }
            hitInfo = hits[0];
            return true;
        }

        /// <summary>Every hit along the ray, nearest first.</summary>
        public static RaycastHit[] SphereCastAll(Ray ray, float radius, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            foreach (Collider collider in CollidersIn(layerMask))
            {
                RaycastHit hit;
                if (CastAgainst(collider, ray, radius, maxDistance, out hit))
                {
                    hits.Add(hit);
                }
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits.ToArray();
        }

        /// <summary>Each collider whose box the ball touches.</summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers)
        {
            List<Collider> found = new List<Collider>();
            foreach (Collider collider in CollidersIn(layerMask))
            {
                if ((collider.ClosestPointOnBounds(position) - position).sqrMagnitude <= radius * radius)
                {
                    found.Add(collider);
                }
            }
            return found.ToArray();
        }

        /// <summary>
        /// Casts the ray against the collider's box grown by radius (slab test). The hit point is
        /// on the grown box, its normal the face entered.
        /// </summary>
        internal static bool CastAgainst(Collider collider, Ray ray, float radius, float maxDistance, out RaycastHit hitInfo)
        {
            hitInfo = default(RaycastHit);
            Bounds box = collider.bounds;
            Vector3 min = box.min - new Vector3(radius, radius, radius);
            Vector3 max = box.max + new Vector3(radius, radius, radius);
            Vector3 origin = ray.origin;
            Vector3 direction = ray.direction;

            float enter = 0f;
            float exit = float.PositiveInfinity;
            int enterAxis = -1;
            for (int axis = 0; axis < 3; axis++)
            {
                float o = origin[axis];
                float d = direction[axis];
                if (Mathf.Abs(d) < 1e-8f)
                {
                    if (o < min[axis] || o > max[axis])
                    {
                        return false;
                    }
                    continue;
                }
                float t1 = (min[axis] - o) / d;
                float t2 = (max[axis] - o) / d;
                if (t1 > t2)
                {
                    float swap = t1;
                    t1 = t2;
                    t2 = swap;
                }
                if (t1 > enter)
                {
                    enter = t1;
                    enterAxis = axis;
                }
                exit = Mathf.Min(exit, t2);
                if (enter > exit)
                {
                    return false;
                }
            }
            if (enter > maxDistance)
            {
                return false;
            }

            Vector3 normal = -direction;
            if (enterAxis >= 0)
            {
                normal = Vector3.zero;
                normal[enterAxis] = direction[enterAxis] > 0f ? -1f : 1f;
            }
            hitInfo.point = origin + direction * enter;
            hitInfo.normal = normal;
            hitInfo.distance = enter;
            hitInfo.collider = collider;
            return true;
        }

        /// <summary>The enabled colliders on active objects whose layer is in the mask.</summary>
        private static List<Collider> CollidersIn(int layerMask)
        {
            List<Collider> colliders = new List<Collider>();
            foreach (Object found in Object.FindObjectsOfType(typeof(Collider)))
            {
                Collider collider = found as Collider;
                if (collider == null || !collider.enabled || !collider.gameObject.activeInHierarchy)
                {
                    continue;
                }
                if ((layerMask & (1 << collider.gameObject.layer)) != 0)
                {
                    colliders.Add(collider);
                }
            }
            return colliders;
        }
    }
}

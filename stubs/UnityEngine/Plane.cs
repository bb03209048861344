// Stand-in for the Unity engine: Plane, an infinite plane given by a normal and a distance from the origin.
using System;

namespace UnityEngine
{
    public struct Plane
    {
        private Vector3 normalValue;
        private float distanceValue;

        public Plane(Vector3 inNormal, Vector3 inPoint)
        {
            normalValue = inNormal.normalized;
            distanceValue = -Vector3.Dot(normalValue, inPoint);
        }

        public Plane(Vector3 inNormal, float d)
        {
            normalValue = inNormal.normalized;
            distanceValue = d;
        }

        public Vector3 normal { get { return normalValue; } set { normalValue = value; } }
        public float distance { get { return distanceValue; } set { distanceValue = value; } }

        public void SetNormalAndPosition(Vector3 inNormal, Vector3 inPoint)
        {
            normalValue = inNormal.normalized;
            distanceValue = -Vector3.Dot(normalValue, inPoint);
        }

        public float GetDistanceToPoint(Vector3 point)
        {
            return Vector3.Dot(normalValue, point) + distanceValue;
        }

        public bool GetSide(Vector3 point)
        {
            return GetDistanceToPoint(point) > 0f;
        }

        /// <summary>True when the ray hits the plane in front of its origin; enter is the distance along the ray.</summary>
        public bool Raycast(Ray ray, out float enter)
        {
            float vdot = Vector3.Dot(ray.direction, normalValue);
            float ndot = -Vector3.Dot(ray.origin, normalValue) - distanceValue;
            if (Math.Abs(vdot) < Mathf.Epsilon * 8f)
            {
                enter = 0f;
                return false;
            }
            enter = ndot / vdot;
            return enter > 0f;
        }
    }
}

// Stand-in for the Unity engine: Bounds, an axis-aligned box given by centre and extents.
using System;
using System.Globalization;

namespace UnityEngine
{
    [Serializable]
    public struct Bounds : IEquatable<Bounds>
    {
        private Vector3 centerValue;
        private Vector3 extentsValue;

        public Bounds(Vector3 center, Vector3 size)
        {
            centerValue = center;
            extentsValue = size * 0.5f;
        }
        public Vector3 size { get { return extentsValue * 2f; } set { extentsValue = value * 0.5f; } }
        public Vector3 min { get { return centerValue - extentsValue; } set { SetMinMax(value, max); } }
        public Vector3 max { get { return centerValue + extentsValue; } set { SetMinMax(min, value); } }

        public void SetMinMax(Vector3 min, Vector3 max)
        {
            extentsValue = (max - min) * 0.5f;
            centerValue = min + extentsValue;
        }

        public static bool operator ==(Bounds lhs, Bounds rhs)
        {
            return lhs.centerValue == rhs.centerValue && lhs.extentsValue == rhs.extentsValue;
        }

        public static bool operator !=(Bounds lhs, Bounds rhs)
        {
            return !(lhs == rhs);
        }

        public bool Equals(Bounds other)
        {
            return centerValue.Equals(other.centerValue) && extentsValue.Equals(other.extentsValue);
        }

        public override bool Equals(object other)
        {
            return other is Bounds && Equals((Bounds)other);
        }

        public override int GetHashCode()
        {
            return centerValue.GetHashCode() ^ (extentsValue.GetHashCode() << 2);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "Center: {0}, Extents: {1}", centerValue, extentsValue);
        }
    }
}

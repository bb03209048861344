// Stand-in for the Unity engine: Rect, a 2D rectangle given by position and size.
using System;
using System.Globalization;

namespace UnityEngine
{
    [Serializable]
    public struct Rect : IEquatable<Rect>
    {
        private float xPos;
        private float yPos;
        private float widthValue;
        private float heightValue;

        public Rect(float x, float y, float width, float height)
        {
            xPos = x;
            yPos = y;
            widthValue = width;
            heightValue = height;
        }

        public float x { get { return xPos; } set { xPos = value; } }
        public float y { get { return yPos; } set { yPos = value; } }
        public float width { get { return widthValue; } set { widthValue = value; } }
        public float height { get { return heightValue; } set { heightValue = value; } }

        public static bool operator ==(Rect lhs, Rect rhs)
        {
            return lhs.Equals(rhs);
        }

        public static bool operator !=(Rect lhs, Rect rhs)
        {
            return !lhs.Equals(rhs);
        }

        public bool Equals(Rect other)
        {
            return xPos.Equals(other.xPos) && yPos.Equals(other.yPos)
                && widthValue.Equals(other.widthValue) && heightValue.Equals(other.heightValue);
        }

        public override bool Equals(object other)
        {
            return other is Rect && Equals((Rect)other);
        }

        public override int GetHashCode()
        {
            return xPos.GetHashCode() ^ (widthValue.GetHashCode() << 2) ^ (yPos.GetHashCode() >> 2) ^ (heightValue.GetHashCode() >> 1);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", xPos, yPos, widthValue, heightValue);
        }
    }
}

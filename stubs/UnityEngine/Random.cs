// Stand-in for the Unity engine: Random, the engine's shared random number source.
using System;

namespace UnityEngine
{
    public static class Random
    {
        private static readonly object Gate = new object();
        private static System.Random source = new System.Random();

        /// <summary>An integer from min up to but not including max (min when max is not above min).</summary>
        public static int Range(int min, int max)
        {
            if (max <= min)
            {
                return min;
            }
            lock (Gate)
            {
                return source.Next(min, max);
            }
        }

        /// <summary>A float from min to max, both included.</summary>
        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }

        /// <summary>A float from 0 to 1, both included.</summary>
        public static float value
        {
            get
            {
                lock (Gate)
                {
                    return (float)(source.Next(0, 0x1000001) / (double)0x1000000);
                }
            }
        }

        public static Vector3 onUnitSphere
        {
            get
            {
                float z = Range(-1f, 1f);
                float angle = Range(0f, Mathf.PI * 2f);
                float r = Mathf.Sqrt(Math.Max(0f, 1f - z * z));
                return new Vector3(r * Mathf.Cos(angle), r * Mathf.Sin(angle), z);
            }
        }

        public static Vector3 insideUnitSphere
        {
            get { return onUnitSphere * Mathf.Pow(value, 1f / 3f); }
        }
    }
}

// Stand-in for the Unity engine's Random (only the members the game calls).
using System;

namespace UnityEngine
{
    public static class Random
    {
        /// <summary>
        /// The generator always starts from seed 0, so each run gives the same sequence, while
        /// Unity seeds from a random value at startup.
        /// </summary>
        static System.Random rng = new System.Random(0);
        static int currentSeed;

        public static int seed
        {
            get => currentSeed;
            set { currentSeed = value; rng = new System.Random(value); }
        }

        // 0..1 with both ends reachable, as Unity's.
        public static float value => rng.Next(0, (1 << 24) + 1) / (float)(1 << 24);

        public static float Range(float min, float max) => min + (max - min) * value;

        public static int Range(int min, int max)
        {
            if (min < max) return rng.Next(min, max);
            if (min == max) return min;
            return (int)(min - rng.NextInt64(0, (long)min - max));
        }

        public static Vector3 insideUnitSphere
        {
            get
            {
                while (true)
                {
                    Vector3 v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                    if (v.sqrMagnitude <= 1f) return v;
                }
            }
        }

        public static Vector2 insideUnitCircle
        {
            get
            {
                while (true)
                {
                    Vector2 v = new Vector2(Range(-1f, 1f), Range(-1f, 1f));
                    if (v.sqrMagnitude <= 1f) return v;
                }
            }
        }

        public static Vector3 onUnitSphere
        {
            get
            {
                while (true)
                {
                    Vector3 v = insideUnitSphere;
                    float m = v.sqrMagnitude;
                    if (m > 1e-6f) return v / (float)Math.Sqrt(m);
                }
            }
        }
    }
}

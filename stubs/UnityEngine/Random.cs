// Stand-in for the Unity engine (UnityEngine): Random, Unity's random numbers (fixed seed, so runs repeat).
namespace UnityEngine
{
    public sealed class Random
    {
        static System.Random rng = new System.Random(12345);

        Random() { }

        // A float in [0, 1], both ends included.
        public static float value
        {
            get { return (float)(rng.Next() / (double)(int.MaxValue - 1)); }
        }

        // min <= result < max; Range(n, n) is n.
        public static int Range(int min, int max)
        {
            if (min < max) return min + rng.Next(max - min);
            if (min > max) return min - rng.Next(min - max);
            return min;
        }

        // min <= result <= max.
        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }
    }
}

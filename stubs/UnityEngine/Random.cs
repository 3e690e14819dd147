// Stand-in for UnityEngine.Random (Unity engine): only the members the game calls.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random rng = new System.Random(12345);

        public static void InitState(int seed) => rng = new System.Random(seed);

        // Uniform in [0,1], both ends inclusive.
        public static float value => rng.Next(0, 16777217) / 16777216f;

        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);

        public static float Range(float min, float max) => min + (max - min) * value;
    }
}

// Stand-in for Unity's Random: numbers handed on to System.Random, seeded by InitState (with a fixed
// seed until then) so that every run repeats.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random _random = new System.Random(0);

        public static void InitState(int seed)
        {
            _random = new System.Random(seed);
        }

        /// <summary>
        /// From min up to, not including, max (min itself when max is not above it).
        /// </summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            return minInclusive < maxExclusive ? _random.Next(minInclusive, maxExclusive) : minInclusive;
        }
    }
}

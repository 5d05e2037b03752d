// Stand-in for Unity's Random: the xorshift128 generator Unity uses, seeded by InitState, with a fixed
// seed until then so that every run repeats.
namespace UnityEngine
{
    public static class Random
    {
        private static uint _x, _y, _z, _w;

        static Random()
        {
            InitState(0);
        }

        public static void InitState(int seed)
        {
            _x = (uint)seed;
            _y = _x * 1812433253u + 1u;
            _z = _y * 1812433253u + 1u;
            _w = _z * 1812433253u + 1u;
        }

        private static uint Next()
        {
            var t = _x ^ (_x << 11);
            _x = _y;
            _y = _z;
            _z = _w;
            _w = _w ^ (_w >> 19) ^ t ^ (t >> 8);
            return _w;
        }

        /// <summary>
        /// From min up to, not including, max (min itself when they are equal).
        /// </summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            if (minInclusive < maxExclusive)
            {
                return (int)(minInclusive + Next() % (uint)(maxExclusive - minInclusive));
            }

            if (minInclusive > maxExclusive)
            {
                return (int)(minInclusive - Next() % (uint)(minInclusive - maxExclusive));
            }

            return minInclusive;
        }
    }
}

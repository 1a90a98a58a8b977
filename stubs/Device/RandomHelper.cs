// Stand-in for ET's random helper (ETModel.RandomHelper), over System.Random.
using System;

namespace ETModel
{
    public static class RandomHelper
    {
        private static Random random = new Random();

        /// <summary>Makes the numbers repeatable (tests).</summary>
        public static void SetSeed(int seed)
        {
            random = new Random(seed);
        }

        /// <summary>lower inclusive, upper exclusive.</summary>
        public static int RandomNumber(int lower, int upper)
        {
            return random.Next(lower, upper);
        }
    }
}

// Stand-in for ET's random helper (ETModel.RandomHelper), over System.Random.
using System;

namespace ETModel
{
    public static class RandomHelper
    {
        private static readonly Random random = new Random();

        /// <summary>lower inclusive, upper exclusive.</summary>
        public static int RandomNumber(int lower, int upper)
        {
            return random.Next(lower, upper);
        }
    }
}

/*
 * Supplies pseudo-random doubles in [0, 1) from a single Random instance created at construction.
 */
namespace DeepL.Utilities
{
    using System;

    internal class RandomSource : IRandomSource
    {
        private readonly Random random;

        public RandomSource()
        {
            this.random = new Random();
        }

        public double NextDouble()
        {
            return random.NextDouble();
        }
    }
}

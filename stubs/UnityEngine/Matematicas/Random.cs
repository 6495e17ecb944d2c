// Stand-in for the Unity engine (UnityEngine): Random, the engine's random numbers.
using System;

namespace UnityEngine
{
    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed) => generator = new System.Random(seed);

        // 0..1, both ends included.
        public static float value => generator.Next(16777217) / 16777216f;

        // The maximum is excluded.
        public static int Range(int minInclusive, int maxExclusive) =>
            maxExclusive > minInclusive ? minInclusive + generator.Next(maxExclusive - minInclusive) : minInclusive;

        // Both ends included.
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * value;

        // A uniformly distributed rotation.
        public static Quaternion rotation
        {
            get
            {
                double u1 = generator.NextDouble(), u2 = 2 * Math.PI * generator.NextDouble(), u3 = 2 * Math.PI * generator.NextDouble();
                double a = Math.Sqrt(1 - u1), b = Math.Sqrt(u1);
                return new Quaternion((float)(a * Math.Sin(u2)), (float)(a * Math.Cos(u2)), (float)(b * Math.Sin(u3)), (float)(b * Math.Cos(u3)));
            }
        }
    }
}

// Stand-in for Unity (UnityEngine): vectors, rotation, maths, random numbers and simulated time.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero
        {
            get { return new Vector2(0, 0); }
        }

        public float this[int index]
        {
            // Any index other than 0 gives y here, unlike Unity, which throws for indices other
            // than 0 and 1.
            get { return index == 0 ? x : y; }
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString()
        {
            // Only x and y are printed, unlike Unity, whose text includes z.
            return string.Format("({0:0.##}, {1:0.##})", x, y);
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity
        {
            get { return new Quaternion(); }
        }
    }

    public static class Mathf
    {
        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f);
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        // A whole number from min up to, not including, max; min when max is not above it.
        public static int Range(int min, int max)
        {
            return max > min ? min + generator.Next(max - min) : min;
        }

        public static float value
        {
            get { return (float)generator.NextDouble(); }
        }
    }

    public static class Time
    {
        // Each frame is a fixed 0.02 s of simulated time.
        public static float deltaTime
        {
            get { return 0.02f; }
        }
    }
}

// Stand-in for Unity's UnityEngine value types and maths (Vector2, Vector3, Quaternion, Color,
// Mathf, Random): only what the game's scripts and the stand-in itself use. Not Unity's own code.
namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 up { get { return new Vector2(0, 1); } }
        public static Vector2 left { get { return new Vector2(-1, 0); } }

        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
        public static Vector2 operator -(Vector2 a) { return new Vector2(-a.x, -a.y); }
        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
        public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }

        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

        public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

        public override string ToString() { return "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ", " + z.ToString("0.00") + ")"; }
    }

    /// <summary>Holds Euler angles; scripts only pass it on to Instantiate.</summary>
    public struct Quaternion
    {
        internal Vector3 euler;

        internal Quaternion(Vector3 euler) { this.euler = euler; }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public static Color green { get { return new Color(0, 1, 0, 1); } }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return System.Math.Abs(f); }
    }

    public static class Random
    {
        /// <summary>
        /// Seeded with a fixed 1, so every run repeats the same sequence, unlike Unity, which seeds
        /// its generator differently at each start.
        /// </summary>
        internal static System.Random source = new System.Random(1);

        /// <summary>Both bounds inclusive.</summary>
        public static float Range(float min, float max) { return min + (float)source.NextDouble() * (max - min); }

        /// <summary>The upper bound is exclusive.</summary>
        public static int Range(int min, int max) { return max > min ? source.Next(min, max) : min; }
    }
}

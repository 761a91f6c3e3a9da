// Stand-in for the Unity engine's math types (UnityEngine): vectors, rotations, colours, Mathf
// and Random, with the members the project calls.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public float magnitude => (float)Math.Sqrt(x * x + y * y);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
        public static bool operator ==(Vector2 a, Vector2 b) => (a - b).magnitude < 1e-5f;
        public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
        public override bool Equals(object o) => o is Vector2 v && this == v;
        public override int GetHashCode() => x.GetHashCode() ^ y.GetHashCode() << 2;
        public static float Distance(Vector2 a, Vector2 b) => (a - b).magnitude;
        public static Vector2 Lerp(Vector2 a, Vector2 b, float t) => a + (b - a) * Mathf.Clamp01(t);
        /// <summary>
        /// Only Vector3 converts to Vector2 here. Unity also converts a Vector2 to a Vector3, with
        /// z set to 0.
        /// </summary>
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override string ToString() => $"({x:0.00}, {y:0.00})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object o) => o is Vector3 v && this == v;
        public override int GetHashCode() => x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2;
        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    /// <summary>A rotation kept as Euler angles in degrees (Unity's z, then x, then y order).</summary>
    public struct Quaternion
    {
        Vector3 angles;
        public static Quaternion identity => new Quaternion();
        public static Quaternion Euler(Vector3 euler) => new Quaternion { angles = euler };
        public static Quaternion Euler(float x, float y, float z) => Euler(new Vector3(x, y, z));
        public Vector3 eulerAngles => new Vector3(Mathf.Repeat(angles.x, 360), Mathf.Repeat(angles.y, 360), Mathf.Repeat(angles.z, 360));
        /// <summary>
        /// Summing Euler angles matches composing the two rotations only when both turn about one
        /// shared axis. Unity's product composes any two rotations.
        /// </summary>
        public static Quaternion operator *(Quaternion a, Quaternion b) => Euler(a.angles + b.angles);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            double rad = Math.PI / 180;
            double cx = Math.Cos(q.angles.x * rad), sx = Math.Sin(q.angles.x * rad);
            double cy = Math.Cos(q.angles.y * rad), sy = Math.Sin(q.angles.y * rad);
            double cz = Math.Cos(q.angles.z * rad), sz = Math.Sin(q.angles.z * rad);
            double x1 = v.x * cz - v.y * sz, y1 = v.x * sz + v.y * cz, z1 = v.z;
            double y2 = y1 * cx - z1 * sx, z2 = y1 * sx + z1 * cx;
            return new Vector3((float)(x1 * cy + z2 * sy), (float)y2, (float)(-x1 * sy + z2 * cy));
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red => new Color(1, 0, 0);
    }

    public static class Mathf
    {
        public static int Abs(int value) => Math.Abs(value);
        public static int Clamp(int value, int min, int max) => value < min ? min : value > max ? max : value;
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
        public static float Clamp01(float value) => Clamp(value, 0f, 1f);
        public static float Floor(float f) => (float)Math.Floor(f);
        public static int FloorToInt(float f) => (int)Math.Floor(f);
        public static float Repeat(float t, float length) => t - (float)Math.Floor(t / length) * length;
    }

    public static class Random
    {
        static System.Random generator = new System.Random();
        /// <summary>
        /// A seed here gives System.Random's sequence, not the numbers Unity produces for that
        /// seed. Also, float Range here never returns max, which Unity's float Range can.
        /// </summary>
        public static void InitState(int seed) => generator = new System.Random(seed);
        /// <summary>Min included, max excluded.</summary>
        public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
        /// <summary>Max excluded.</summary>
        public static int Range(int min, int max) => generator.Next(min, max);
    }
}

// Stand-in for the Unity engine (UnityEngine.dll): vectors, rotations, colours and the other value
// types the game's scripts call. System.Numerics does the rotation work.
using System;
using System.Globalization;
using Numerics = System.Numerics;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);
    }

    /// <summary>
    /// This struct defines no == operator, so vectors compare only through Equals, which has none
    /// of the small tolerance that Unity's Vector3 == allows.
    /// </summary>
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static float Distance(Vector3 a, Vector3 b) => Numerics.Vector3.Distance(a, b);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp(t, 0, 1);

        public static implicit operator Numerics.Vector3(Vector3 v) => new Numerics.Vector3(v.x, v.y, v.z);
        public static implicit operator Vector3(Numerics.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public struct Quaternion
    {
        Numerics.Quaternion value;
        Quaternion(Numerics.Quaternion value) { this.value = value; }

        internal static Quaternion identity => new Quaternion(Numerics.Quaternion.Identity);
        const float Rad = MathF.PI / 180;

        // Unity turns z degrees around z, then x around x, then y around y.
        public static Quaternion Euler(float x, float y, float z) => new Quaternion(Numerics.Quaternion.CreateFromYawPitchRoll(y * Rad, x * Rad, z * Rad));
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion(Numerics.Quaternion.Slerp(a.value, b.value, Mathf.Clamp(t, 0, 1)));
        internal static Quaternion AngleAxis(float angle, Vector3 axis) => new Quaternion(Numerics.Quaternion.CreateFromAxisAngle(Numerics.Vector3.Normalize(axis), angle * Rad));

        internal static Quaternion LookRotation(Vector3 forward)
        {
            float flat = MathF.Sqrt(forward.x * forward.x + forward.z * forward.z);
            return Euler(-MathF.Atan2(forward.y, flat) / Rad, MathF.Atan2(forward.x, forward.z) / Rad, 0);
        }

        public static Vector3 operator *(Quaternion rotation, Vector3 point) => Numerics.Vector3.Transform(point, rotation.value);
        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.value * b.value);

        internal Vector3 eulerAngles
        {
            get
            {
                Numerics.Quaternion q = value;
                float x = MathF.Asin(Math.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1, 1));
                float y = MathF.Atan2(2 * (q.W * q.Y + q.X * q.Z), 1 - 2 * (q.X * q.X + q.Y * q.Y));
                float z = MathF.Atan2(2 * (q.W * q.Z + q.X * q.Y), 1 - 2 * (q.X * q.X + q.Z * q.Z));
                return new Vector3(Degrees(x), Degrees(y), Degrees(z));
            }
        }
        static float Degrees(float radians) => (radians / Rad + 360) % 360;
        public override string ToString() => eulerAngles.ToString();
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
        public static float Round(float f) => (float)Math.Round(f);
        public static float Cos(float f) => MathF.Cos(f);
        /// <summary>
        /// Math.Clamp throws ArgumentException when min is greater than max, unlike Unity's
        /// Mathf.Clamp, which never throws and there returns min for a value below min and max
        /// otherwise.
        /// </summary>
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public struct Bounds
    {
        public Vector3 min, max;
        public Bounds(Vector3 center, Vector3 size) { min = center - size * 0.5f; max = center + size * 0.5f; }

        public bool Contains(Vector3 point) =>
            point.x >= min.x && point.x <= max.x && point.y >= min.y && point.y <= max.y && point.z >= min.z && point.z <= max.z;
        public bool Intersects(Bounds other) =>
            min.x <= other.max.x && max.x >= other.min.x && min.y <= other.max.y && max.y >= other.min.y && min.z <= other.max.z && max.z >= other.min.z;
    }
}

// Stand-in for the Unity engine's math types (vectors, quaternions, matrices, colours, Mathf,
// Random): real arithmetic, with Unity's conventions (left-handed, Z forward, Euler order Z-X-Y).
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object o) => o is Vector3 v && this == v;
        public override int GetHashCode() => (x, y, z).GetHashCode();
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 d = target - current;
            float m = d.magnitude;
            return m <= maxDistanceDelta || m == 0 ? target : current + d * (maxDistanceDelta / m);
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        static Quaternion Axis(float deg, float ax, float ay, float az)
        {
            double h = deg * Math.PI / 360;
            float s = (float)Math.Sin(h);
            return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(h));
        }

        /// <summary>Rotates about Z, then X, then Y, as the engine does.</summary>
        public static Quaternion Euler(Vector3 e) => Axis(e.y, 0, 1, 0) * Axis(e.x, 1, 0, 0) * Axis(e.z, 0, 0, 1);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
            return new Vector3(r.x, r.y, r.z);
        }

        public Vector3 eulerAngles
        {
            get
            {
                Vector3 f = this * Vector3.forward, u = this * new Vector3(0, 1, 0), r = this * new Vector3(1, 0, 0);
                float pitch = (float)(Math.Asin(Math.Clamp(-f.y, -1, 1)) * 180 / Math.PI);
                float yaw = (float)(Math.Atan2(f.x, f.z) * 180 / Math.PI);
                float roll = (float)(Math.Atan2(r.y, u.y) * 180 / Math.PI);
                return new Vector3(Wrap(pitch), Wrap(yaw), Wrap(roll));
            }
        }

        static float Wrap(float a) => a < -1e-4f ? a + 360 : Math.Abs(a) < 1e-4f ? 0 : a;

        public static Quaternion LookRotation(Vector3 forward)
        {
            if (forward.magnitude < 1e-6f) return identity;
            double yaw = Math.Atan2(forward.x, forward.z) * 180 / Math.PI;
            double pitch = -Math.Atan2(forward.y, Math.Sqrt(forward.x * forward.x + forward.z * forward.z)) * 180 / Math.PI;
            return Euler(new Vector3((float)pitch, (float)yaw, 0));
        }
    }

    /// <summary>
    /// Holds translation, rotation and scale as three fields, unlike Unity's Matrix4x4, which holds
    /// sixteen float elements m00 to m33 and has no such fields.
    /// </summary>
    public struct Matrix4x4
    {
        public Vector3 translation;
        public Quaternion rotation;
        public Vector3 scale;
        public Matrix4x4(Vector3 translation, Quaternion rotation, Vector3 scale)
        {
            this.translation = translation;
            this.rotation = rotation;
            this.scale = scale;
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    /// <summary>
    /// Has no constructor here, unlike Unity's Color32, which takes r, g, b and a as bytes.
    /// </summary>
    public struct Color32
    {
        public byte r, g, b, a;
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
        public static float Sin(float f) => (float)Math.Sin(f);

        public static float MoveTowards(float current, float target, float maxDelta) =>
            Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
    }

    /// <summary>Seedable with InitState, so that a test can fix a roll.</summary>
    public static class Random
    {
        static System.Random rng = new System.Random();

        public static void InitState(int seed) => rng = new System.Random(seed);

        /// <summary>The maximum is exclusive, as the engine's integer Range is.</summary>
        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);

        /// <summary>Both ends are inclusive, as the engine's float Range is.</summary>
        public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
    }
}

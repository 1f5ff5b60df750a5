// Stand-in for Unity (not the engine): the vector, rotation and colour types the game's scripts use.
// Euler angles are in degrees and applied Z, then X, then Y, as in Unity.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) => (this.x, this.y, this.z, this.w) = (x, y, z, w);

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        public static Quaternion Euler(float x, float y, float z)
        {
            float h = MathF.PI / 360;
            Quaternion qx = new Quaternion(MathF.Sin(x * h), 0, 0, MathF.Cos(x * h));
            Quaternion qy = new Quaternion(0, MathF.Sin(y * h), 0, MathF.Cos(y * h));
            Quaternion qz = new Quaternion(0, 0, MathF.Sin(z * h), MathF.Cos(z * h));
            return qy * qx * qz;
        }

        public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);
        public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        /// <summary>Turns forward (0, 0, 1) toward the direction, with no roll.</summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            float d = 180 / MathF.PI;
            return Euler(-MathF.Asin(Math.Clamp(forward.y / forward.magnitude, -1, 1)) * d, MathF.Atan2(forward.x, forward.z) * d, 0);
        }

        public Vector3 eulerAngles
        {
            get
            {
                float d = 180 / MathF.PI;
                float sinX = Math.Clamp(-2 * (y * z - w * x), -1, 1);
                float ex = MathF.Asin(sinX), ey, ez;
                if (MathF.Abs(sinX) < 0.99999f)
                {
                    ey = MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
                    ez = MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
                }
                else
                {
                    ey = MathF.Atan2(-2 * (x * z - w * y), 1 - 2 * (y * y + z * z));
                    ez = 0;
                }
                return new Vector3(Mathf.Repeat(ex * d, 360), Mathf.Repeat(ey * d, 360), Mathf.Repeat(ez * d, 360));
            }
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
            return new Vector3(r.x, r.y, r.z);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1) => (this.r, this.g, this.b, this.a) = (r, g, b, a);

        public static Color red => new Color(1, 0, 0);
        public static Color green => new Color(0, 1, 0);
    }

    /// <summary>
    /// Has no fields, unlike Unity's RaycastHit, which carries the hit point, normal, distance and
    /// collider.
    /// </summary>
    public struct RaycastHit { }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
        /// <summary>
        /// Unlike Unity's Mathf.Repeat, the result is not clamped to the range 0 to length
        /// afterwards.
        /// </summary>
        public static float Repeat(float t, float length) => t - MathF.Floor(t / length) * length;

        public static float LerpAngle(float a, float b, float t)
        {
            float delta = Repeat(b - a, 360);
            return Lerp(a, a + (delta > 180 ? delta - 360 : delta), t);
        }
    }
}

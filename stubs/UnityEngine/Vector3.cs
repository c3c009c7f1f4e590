// Stand-in for the Unity engine: Vector3 and Quaternion, with the math handed on to System.Numerics.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public float magnitude => ToNumerics(this).Length();

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        /// <summary>
        /// Turns a's direction towards b's through the angle between them and blends the lengths;
        /// t is clamped to 0..1. Parallel or zero vectors blend in a straight line.
        /// </summary>
        public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            N.Vector3 from = ToNumerics(a), to = ToNumerics(b);
            float lengthA = from.Length(), lengthB = to.Length();
            if (lengthA == 0 || lengthB == 0)
                return FromNumerics(N.Vector3.Lerp(from, to, t));
            N.Vector3 u = from / lengthA, v = to / lengthB;
            float cos = Math.Clamp(N.Vector3.Dot(u, v), -1, 1);
            N.Vector3 side = v - u * cos;
            if (side.Length() < 1e-6f)
                return FromNumerics(N.Vector3.Lerp(from, to, t));
            float angle = MathF.Acos(cos) * t;
            N.Vector3 direction = u * MathF.Cos(angle) + N.Vector3.Normalize(side) * MathF.Sin(angle);
            return FromNumerics(direction * (lengthA + (lengthB - lengthA) * t));
        }

        static N.Vector3 ToNumerics(Vector3 a) => new N.Vector3(a.x, a.y, a.z);
        static Vector3 FromNumerics(N.Vector3 a) => new Vector3(a.X, a.Y, a.Z);
    }

    public struct Quaternion
    {
        const float Deg2Rad = MathF.PI / 180;
        public float x, y, z, w;

        Quaternion(N.Quaternion q)
        {
            x = q.X;
            y = q.Y;
            z = q.Z;
            w = q.W;
        }

        N.Quaternion Numerics => new N.Quaternion(x, y, z, w);

        /// <summary>Degrees about z, then x, then y.</summary>
        public static Quaternion Euler(float x, float y, float z) =>
            new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Deg2Rad, x * Deg2Rad, z * Deg2Rad));

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) =>
            new Quaternion(N.Quaternion.Slerp(a.Numerics, b.Numerics, Math.Clamp(t, 0, 1)));

        /// <summary>The rotation that turns the z axis to forward, keeping y up.</summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            float pitch = -MathF.Asin(Math.Clamp(forward.y / forward.magnitude, -1, 1));
            return Euler(pitch / Deg2Rad, MathF.Atan2(forward.x, forward.z) / Deg2Rad, 0);
        }

        /// <summary>Applies b first, then a.</summary>
        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.Numerics * b.Numerics);
    }
}

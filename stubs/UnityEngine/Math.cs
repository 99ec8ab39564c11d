// Stand-in for the Unity engine (no engine here): vectors and rotations, kept as Euler angles in
// degrees. Only the members that src/ and stubs/ call.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public Vector3 normalized { get { return this * (1f / magnitude); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;

        // The heading (y) and pitch (x) that turn the forward axis (0, 0, 1) to v.
        public static Quaternion LookRotation(Vector3 v)
        {
            double deg = 180 / Math.PI;
            return new Quaternion { eulerAngles = new Vector3(Wrap((float)(-Math.Asin(v.y / v.magnitude) * deg)), Wrap((float)(Math.Atan2(v.x, v.z) * deg)), 0f) };
        }

        internal static float Wrap(float angle) { return (angle % 360f + 360f) % 360f; }

        // Rotates v about z, then x, then y, as Unity applies Euler angles.
        internal static Vector3 Rotate(Vector3 v, Vector3 e)
        {
            double r = Math.PI / 180, cx = Math.Cos(e.x * r), sx = Math.Sin(e.x * r), cy = Math.Cos(e.y * r), sy = Math.Sin(e.y * r), cz = Math.Cos(e.z * r), sz = Math.Sin(e.z * r);
            double x = v.x * cz - v.y * sz, y = v.x * sz + v.y * cz, z = v.z;
            double y2 = y * cx - z * sx, z2 = y * sx + z * cx;
            return new Vector3((float)(x * cy + z2 * sy), (float)y2, (float)(-x * sy + z2 * cy));
        }
    }
}

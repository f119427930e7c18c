// Stand-in of the game engine (UnityEngine), not the engine: its math. Left-handed, y up, z forward,
// degrees; Euler angles turn about z, then x, then y.
using System;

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

        public static Vector3 up => new Vector3(0, 1, 0);

        public static Vector3 forward => new Vector3(0, 0, 1);

        public float magnitude => (float)Math.Sqrt(Dot(this, this));

        /// <summary>
        /// A zero vector gives NaN components here, unlike Unity, which returns the zero vector
        /// when the magnitude is too small to normalize.
        /// </summary>
        public Vector3 normalized => this * (1 / magnitude);

        public float this[int axis]
        {
            // Any index other than 0 or 1 reads z here, and the setter writes z, unlike Unity,
            // which throws for an index outside 0 to 2.
            get => axis == 0 ? x : axis == 1 ? y : z;
            set
            {
                if (axis == 0) x = value;
                else if (axis == 1) y = value;
                else z = value;
            }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;

        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

        public static Vector3 Cross(Vector3 a, Vector3 b) =>
            new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

        public static float Angle(Vector3 from, Vector3 to) =>
            (float)(Math.Acos(Math.Clamp(Dot(from, to) / (double)from.magnitude / to.magnitude, -1, 1)) * 180 / Math.PI);

        public static float SignedAngle(Vector3 from, Vector3 to, Vector3 axis) =>
            Dot(axis, Cross(from, to)) < 0 ? -Angle(from, to) : Angle(from, to);

        internal static Vector3 Abs(Vector3 a) => new Vector3(Math.Abs(a.x), Math.Abs(a.y), Math.Abs(a.z));

        /// <summary>
        /// Trailing zeros are dropped, so (1.5, 2, 0) prints as "(1.5, 2, 0)", unlike Unity's
        /// fixed-decimal format.
        /// </summary>
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        // Within [0, 360) each.
        public Vector3 eulerAngles => new Vector3(
            Wrap(Math.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1))),
            Wrap(Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
            Wrap(Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            Vector3 turned = axis.normalized * (float)Math.Sin(angle * Math.PI / 360);
            return new Quaternion(turned.x, turned.y, turned.z, (float)Math.Cos(angle * Math.PI / 360));
        }

        public static Quaternion Euler(float x, float y, float z) =>
            AngleAxis(y, Vector3.up) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, Vector3.forward);

        public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

        public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        public static float Angle(Quaternion a, Quaternion b) =>
            (float)(Math.Acos(Math.Min(Math.Abs(a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w), 1)) * 360 / Math.PI);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var axis = new Vector3(q.x, q.y, q.z);
            Vector3 twice = Vector3.Cross(axis, v) * 2;
            return v + twice * q.w + Vector3.Cross(axis, twice);
        }

        private static float Wrap(double radians)
        {
            var degrees = (float)((radians * 180 / Math.PI % 360 + 360) % 360);
            return degrees < 360 ? degrees : 0;
        }
    }

    // An axis-aligned box.
    public struct Bounds
    {
        public Vector3 center, size;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }

        public Vector3 extents => size * 0.5f;

        public Vector3 min => center - extents;

        public Vector3 max => center + extents;

        public bool Intersects(Bounds other) =>
            min.x <= other.max.x && max.x >= other.min.x && min.y <= other.max.y && max.y >= other.min.y &&
            min.z <= other.max.z && max.z >= other.min.z;
    }

    // Dot(normal, point) + distance is the signed distance of a point.
    public struct Plane
    {
        public Vector3 normal;
        public float distance;

        public Plane(Vector3 inNormal, Vector3 inPoint)
        {
            normal = inNormal.normalized;
            distance = -Vector3.Dot(normal, inPoint);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color blue => new Color(0, 0, 1);

        public static Color green => new Color(0, 1, 0);
    }
}

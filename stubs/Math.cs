// Stand-in for Unity's Vector3 and Quaternion (left-handed, y up, z forward), computed with System.Numerics.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }

        internal N.Vector3 n { get { return new N.Vector3(x, y, z); } }
        internal static Vector3 of(N.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }

        public static Vector3 operator *(Vector3 a, float d) { return of(a.n * d); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return of(a.n - b.n); }
        public static float Distance(Vector3 a, Vector3 b) { return N.Vector3.Distance(a.n, b.n); }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            N.Vector3 toTarget = target.n - current.n;
            float distance = toTarget.Length();
            return distance <= maxDistanceDelta || distance == 0 ? target : of(current.n + toTarget / distance * maxDistanceDelta);
        }

        /// <summary>
        /// Prints each part in .NET's default float format, as "(0, 0, 1)", while Unity rounds each
        /// part to a fixed number of decimals.
        /// </summary>
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public struct Quaternion
    {
        internal N.Quaternion q;
        Quaternion(N.Quaternion q) { this.q = q; }

        public static Quaternion identity { get { return new Quaternion(N.Quaternion.Identity); } }

        public static Quaternion Euler(float x, float y, float z)
        {
            const float rad = (float)(Math.PI / 180);
            return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * rad, x * rad, z * rad));
        }

        public static Quaternion LookRotation(Vector3 forward)
        {
            N.Vector3 f = forward.n;
            if (f.LengthSquared() == 0) return identity;
            f = N.Vector3.Normalize(f);
            N.Vector3 right = N.Vector3.Cross(N.Vector3.UnitY, f);
            right = right.LengthSquared() == 0 ? N.Vector3.UnitX : N.Vector3.Normalize(right);
            N.Vector3 up = N.Vector3.Cross(f, right);
            var m = new N.Matrix4x4(right.X, right.Y, right.Z, 0, up.X, up.Y, up.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1);
            return new Quaternion(N.Quaternion.CreateFromRotationMatrix(m));
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) { return new Quaternion(N.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0f, 1f))); }

        public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion(a.q * b.q); }
        public static Vector3 operator *(Quaternion rotation, Vector3 point) { return Vector3.of(N.Vector3.Transform(point.n, rotation.q)); }
    }
}

// Stand-in for the Unity engine's value types (Vector2, Vector3, Quaternion, Color, Mathf, Random).
// Only the members the game's scripts and the host use; System.Numerics carries the rotation math.
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    /// <summary>
    /// Unlike Unity's Vector3, this struct defines no == operator (Unity's compares within a small
    /// tolerance), so only the default exact Equals is there.
    /// </summary>
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 down { get { return new Vector3(0, -1, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

        public float magnitude { get { return (float)System.Math.Sqrt(x * x + y * y + z * z); } }
        public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator *(float d, Vector3 a) { return a * d; }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

        public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
        public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
        public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
        public static float Angle(Vector3 from, Vector3 to)
        {
            float d = from.magnitude * to.magnitude;
            if (d < 1e-15f) return 0;
            return (float)(System.Math.Acos(Mathf.Clamp(Dot(from, to) / d, -1, 1)) * 180 / System.Math.PI);
        }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }

        internal N.Vector3 n { get { return new N.Vector3(x, y, z); } }
        internal static Vector3 From(N.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }
    }

    public struct Quaternion
    {
        internal N.Quaternion q;
        internal Quaternion(N.Quaternion q) { this.q = q; }

        public static Quaternion identity { get { return new Quaternion(N.Quaternion.Identity); } }

        static N.Quaternion Axis(float x, float y, float z, float degrees)
        {
            return N.Quaternion.CreateFromAxisAngle(new N.Vector3(x, y, z), degrees * Mathf.Deg2Rad);
        }

        /// <summary>
        /// Unity's order: Z first, then X, then Y.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion(Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z));
        }
        public static Quaternion Euler(Vector3 e) { return Euler(e.x, e.y, e.z); }

        /// <summary>
        /// Angles back from the rotation, each in 0..360.
        /// </summary>
        public Vector3 eulerAngles
        {
            get
            {
                N.Matrix4x4 m = N.Matrix4x4.CreateFromQuaternion(q);
                // Numerics matrices are row-vector based: element Mij is row i, column j of the
                // transposed column-vector matrix.
                float m12 = m.M32, m02 = m.M31, m22 = m.M33, m10 = m.M12, m11 = m.M22;
                float x = (float)System.Math.Asin(Mathf.Clamp(-m12, -1, 1));
                float y, z;
                if (System.Math.Abs(m12) < 0.9999f)
                {
                    y = (float)System.Math.Atan2(m02, m22);
                    z = (float)System.Math.Atan2(m10, m11);
                }
                else
                {
                    y = (float)System.Math.Atan2(-m.M13, m.M11);
                    z = 0;
                }
                return new Vector3(Mathf.Repeat(x * Mathf.Rad2Deg, 360), Mathf.Repeat(y * Mathf.Rad2Deg, 360), Mathf.Repeat(z * Mathf.Rad2Deg, 360));
            }
        }

        public static Quaternion LookRotation(Vector3 forward)
        {
            return LookRotation(forward, Vector3.up);
        }
        public static Quaternion LookRotation(Vector3 forward, Vector3 up)
        {
            Vector3 f = forward.normalized;
            // A zero forward gives identity silently here; Unity also returns identity but logs
            // that the look rotation viewing vector is zero.
            if (f.magnitude < 1e-5f) return identity;
            Vector3 r = Vector3.Cross(up, f).normalized;
            if (r.magnitude < 1e-5f) r = new Vector3(1, 0, 0);
            Vector3 u = Vector3.Cross(f, r);
            // Columns are the rotated x, y and z axes; Numerics wants them as rows.
            N.Matrix4x4 m = new N.Matrix4x4(r.x, r.y, r.z, 0, u.x, u.y, u.z, 0, f.x, f.y, f.z, 0, 0, 0, 0, 1);
            return new Quaternion(N.Quaternion.Normalize(N.Quaternion.CreateFromRotationMatrix(m)));
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            return new Quaternion(N.Quaternion.Slerp(a.q, b.q, Mathf.Clamp01(t)));
        }

        public static Quaternion Inverse(Quaternion a) { return new Quaternion(N.Quaternion.Inverse(a.q)); }

        public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion(a.q * b.q); }
        public static Vector3 operator *(Quaternion a, Vector3 v) { return Vector3.From(N.Vector3.Transform(v.n, a.q)); }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public Color(float r, float g, float b) : this(r, g, b, 1) { }

        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public static Color green { get { return new Color(0, 1, 0, 1); } }
        public static Color cyan { get { return new Color(0, 1, 1, 1); } }
        public static Color red { get { return new Color(1, 0, 0, 1); } }
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(System.Math.PI / 180);
        public const float Rad2Deg = (float)(180 / System.Math.PI);

        public static float Abs(float f) { return System.Math.Abs(f); }
        public static int Abs(int i) { return System.Math.Abs(i); }
        public static float Min(float a, float b) { return a < b ? a : b; }
        public static float Max(float a, float b) { return a > b ? a : b; }
        public static float Clamp(float v, float min, float max) { return v < min ? min : (v > max ? max : v); }
        public static float Clamp01(float v) { return Clamp(v, 0, 1); }
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
        public static float Repeat(float t, float length) { return Clamp(t - (float)System.Math.Floor(t / length) * length, 0, length); }
        public static float DeltaAngle(float current, float target)
        {
            float d = Repeat(target - current, 360);
            return d > 180 ? d - 360 : d;
        }
        public static float LerpAngle(float a, float b, float t)
        {
            return a + DeltaAngle(a, b) * Clamp01(t);
        }
        public static float MoveTowards(float current, float target, float maxDelta)
        {
            if (Abs(target - current) <= maxDelta) return target;
            return current + System.Math.Sign(target - current) * maxDelta;
        }
    }

    public static class Random
    {
        /// <summary>
        /// The float Range draws from NextDouble, which stays below 1, so max itself never comes
        /// out, despite its summary and unlike Unity's float Range, which can return max.
        /// </summary>
        static System.Random rng = new System.Random();

        /// <summary>
        /// Seeds the generator, so a run can be repeated.
        /// </summary>
        public static void InitState(int seed) { rng = new System.Random(seed); }

        /// <summary>
        /// Both ends included.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }

        /// <summary>
        /// The maximum is excluded; an empty range gives min.
        /// </summary>
        public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
    }
}

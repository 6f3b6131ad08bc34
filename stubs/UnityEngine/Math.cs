// Stand-in for Unity's value types and maths (Vector2/3/4, Color, Rect, Mathf, Random): only what the scripts call.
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
        /// <summary>
        /// Each part is printed with float's default formatting, unlike Unity, which prints a fixed
        /// number of decimals.
        /// </summary>
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public struct Vector4
    {
        public float x, y, z, w;
        public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b) : this(r, g, b, 1f) { }
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1f, 1f, 1f); } }

        // As Unity does: nearly equal colours count as equal
        public static bool operator ==(Color p, Color q)
        {
            float dr = p.r - q.r, dg = p.g - q.g, db = p.b - q.b, da = p.a - q.a;
            return dr * dr + dg * dg + db * db + da * da < 9.99999944E-11f;
        }
        public static bool operator !=(Color p, Color q) { return !(p == q); }
        public override bool Equals(object o) { return o is Color && this == (Color)o; }
        public override int GetHashCode() { return r.GetHashCode() ^ g.GetHashCode() ^ b.GetHashCode() ^ a.GetHashCode(); }
        public static implicit operator Color(Vector4 v) { return new Color(v.x, v.y, v.z, v.w); }
        /// <summary>
        /// Gives bare parts with up to two decimals, such as 1,0,0,1, unlike Unity, which gives
        /// RGBA(...) with three decimals.
        /// </summary>
        public override string ToString() { return r.ToString("0.##") + "," + g.ToString("0.##") + "," + b.ToString("0.##") + "," + a.ToString("0.##"); }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return System.Math.Abs(f); }
        // Unity rounds halves to even, as System.Math.Round does
        public static int RoundToInt(float f) { return (int)System.Math.Round(f); }
    }

    public static class Random
    {
        public static System.Random source = new System.Random();
        // The integer overload excludes max; Range(0, 0) gives 0
        public static int Range(int min, int max) { return max <= min ? min : source.Next(min, max); }
    }
}

// Stands in for UnityEngine's value types and math helpers: Vector3, Vector2, Quaternion (kept as
// Euler angles), Color, Bounds, Mathf and Random, with the members the game calls.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 back { get { return new Vector3(0, 0, -1); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		// Equal when closer than 1e-5, as Unity compares vectors.
		public static bool operator ==(Vector3 lhs, Vector3 rhs) { return Dot(lhs - rhs, lhs - rhs) < 1e-10f; }
		public static bool operator !=(Vector3 lhs, Vector3 rhs) { return !(lhs == rhs); }
		public override bool Equals(object other) { return other is Vector3 v && x == v.x && y == v.y && z == v.z; }
		public override int GetHashCode() { return HashCode.Combine(x, y, z); }
		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }

		public static float Distance(Vector3 a, Vector3 b) { return (float)Math.Sqrt(Dot(a - b, a - b)); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			t = Mathf.Clamp01(t);
			return a + (b - a) * t;
		}
		internal static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		internal static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		internal Vector3 normalized {
			get { float m = (float)Math.Sqrt(Dot(this, this)); return m > 1e-5f ? this * (1 / m) : zero; }
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static bool operator ==(Vector2 lhs, Vector2 rhs) {
			float dx = lhs.x - rhs.x, dy = lhs.y - rhs.y;
			return dx * dx + dy * dy < 1e-10f;
		}
		public static bool operator !=(Vector2 lhs, Vector2 rhs) { return !(lhs == rhs); }
		public override bool Equals(object other) { return other is Vector2 v && x == v.x && y == v.y; }
		public override int GetHashCode() { return HashCode.Combine(x, y); }
		public override string ToString() { return string.Format("({0:F1}, {1:F1})", x, y); }
	}

	// A rotation kept as Euler angles in degrees, applied z, then x, then y (Unity's order).
	public struct Quaternion {
		internal Vector3 euler;

		internal Quaternion(Vector3 euler) { this.euler = euler; }

		public static Quaternion identity { get { return new Quaternion(Vector3.zero); } }
		public static Quaternion Euler(Vector3 euler) { return new Quaternion(euler); }
		/// <summary>
		/// Each stored angle is only wrapped into [0, 360). Unity works the angles out from the
		/// rotation instead, so Euler(100, 0, 0) reads back there as (80, 180, 180) but here as
		/// (100, 0, 0).
		/// </summary>
		public Vector3 eulerAngles { get { return new Vector3(Wrap(euler.x), Wrap(euler.y), Wrap(euler.z)); } }

		static float Wrap(float a) { a %= 360; return a < 0 ? a + 360 : a; }

		internal static Vector3 Turn(Vector3 e, Vector3 v) {
			double r = Math.PI / 180, cz = Math.Cos(e.z * r), sz = Math.Sin(e.z * r);
			double cx = Math.Cos(e.x * r), sx = Math.Sin(e.x * r), cy = Math.Cos(e.y * r), sy = Math.Sin(e.y * r);
			double x = v.x * cz - v.y * sz, y = v.x * sz + v.y * cz, z = v.z;
			double y2 = y * cx - z * sx, z2 = y * sx + z * cx;
			return new Vector3((float)(x * cy + z2 * sy), (float)y2, (float)(-x * sy + z2 * cy));
		}

		// The inverse of Turn: undoes the y, then the x, then the z turn.
		internal static Vector3 Unturn(Vector3 e, Vector3 v) {
			double r = Math.PI / 180, cz = Math.Cos(e.z * r), sz = Math.Sin(e.z * r);
			double cx = Math.Cos(e.x * r), sx = Math.Sin(e.x * r), cy = Math.Cos(e.y * r), sy = Math.Sin(e.y * r);
			double x = v.x * cy - v.z * sy, z2 = v.x * sy + v.z * cy;
			double y = v.y * cx + z2 * sx, z = -v.y * sx + z2 * cx;
			return new Vector3((float)(x * cz + y * sz), (float)(-x * sz + y * cz), (float)z);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }

		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color white { get { return new Color(1, 1, 1); } }
	}

	public struct Bounds {
		internal Vector3 center;

		internal Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }

		public Vector3 size { get; private set; }
		internal Vector3 min { get { return center - size * 0.5f; } }
		internal Vector3 max { get { return center + size * 0.5f; } }
	}

	public struct Mathf {
		public static float Abs(float f) { return Math.Abs(f); }
		public static int Max(int a, int b) { return Math.Max(a, b); }
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
		public static float Sign(float f) { return f >= 0 ? 1 : -1; }
		internal static float Clamp01(float v) { return v < 0 ? 0 : v > 1 ? 1 : v; }
	}

	public sealed class Random {
		internal static System.Random source = new System.Random();

		/// <summary>
		/// NextDouble stays below 1, so this overload never returns max, which Unity's float Range
		/// can.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)source.NextDouble() * (max - min); }
		// The int overload excludes max, as Unity's does (and returns min when max <= min).
		public static int Range(int min, int max) { return max <= min ? min : source.Next(min, max); }
	}
}

// Stand-in for the Unity engine: the maths types that the scripts call.
namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new(0, 0, 0);
		public static Vector3 up => new(0, 1, 0);
		public static Vector3 down => new(0, -1, 0);
		public float this[int i] => i == 0 ? x : i == 1 ? y : z;
		public float magnitude => (float)System.Math.Sqrt(Dot(this, this));
		/// <summary>
		/// A zero vector gives NaN components here, where Unity returns a zero vector.
		/// </summary>
		public Vector3 normalized => this / magnitude;
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross(Vector3 a, Vector3 b) => new(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public static Vector3 Project(Vector3 v, Vector3 onto) => onto * (Dot(v, onto) / Dot(onto, onto));
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
		public static Vector3 operator *(float f, Vector3 a) => a * f;
		public static Vector3 operator /(Vector3 a, float f) => a * (1 / f);
		/// <summary>
		/// Compares exactly, where Unity's operator treats vectors within a small tolerance as
		/// equal.
		/// </summary>
		public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		// Turns about z, then x, then y.
		public static Quaternion Euler(Vector3 degrees) => Turn(new(0, 1, 0), degrees.y) * Turn(new(1, 0, 0), degrees.x) * Turn(new(0, 0, 1), degrees.z);
		static Quaternion Turn(Vector3 axis, float degrees) {
			float half = degrees * Mathf.PI / 360;
			Vector3 v = axis * Mathf.Sin(half);
			return new(v.x, v.y, v.z, Mathf.Cos(half));
		}
		public static Quaternion Inverse(Quaternion q) => new(-q.x, -q.y, -q.z, q.w);
		public static Quaternion operator *(Quaternion a, Quaternion b) => new(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Vector3 u = new(q.x, q.y, q.z), t = 2 * Vector3.Cross(u, v);
			return v + q.w * t + Vector3.Cross(u, t);
		}
	}

	public static class Mathf {
		public const float PI = 3.14159265f;
		public static float Max(float a, float b) => System.Math.Max(a, b);
		public static float Min(float a, float b) => System.Math.Min(a, b);
		public static float Sin(float radians) => (float)System.Math.Sin(radians);
		public static float Cos(float radians) => (float)System.Math.Cos(radians);
	}

	public static class Random {
		/// <summary>
		/// The fixed seed makes every run draw the same numbers, unlike Unity, which seeds itself
		/// differently at startup.
		/// </summary>
		static System.Random random = new(1);
		public static int Range(int min, int max) => random.Next(min, max);
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
		public static Vector3 onUnitSphere {
			get {
				float z = Range(-1f, 1f), angle = Range(0, 2 * Mathf.PI), r = (float)System.Math.Sqrt(1 - z * z);
				return new(r * Mathf.Cos(angle), r * Mathf.Sin(angle), z);
			}
		}
	}

	public struct Color {
		public float r, g, b;
		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; }
		public static Color black => new(0, 0, 0);
		public static Color red => new(1, 0, 0);
		public static Color yellow => new(1, 1, 0);
		public override string ToString() => $"color({r}, {g}, {b})";
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit {
		public Vector3 point;
	}
}

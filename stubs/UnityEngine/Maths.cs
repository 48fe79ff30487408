/*
 * Stand-in for the Unity engine (not the engine itself): vectors, quaternions, colours, rects and
 * Unity's maths helpers. Vector and quaternion maths go through System.Numerics.
 */
using System;
using System.Globalization;
using N = System.Numerics;

namespace UnityEngine {

	public struct Vector3 {

		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) {
		}

		internal N.Vector3 numerics { get { return new N.Vector3(x, y, z); } }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }

		public static Vector3 Lerp(Vector3 from, Vector3 to, float t) {
			return new Vector3(N.Vector3.Lerp(from.numerics, to.numerics, Mathf.Clamp(t, 0, 1)));
		}

		public static float Distance(Vector3 a, Vector3 b) {
			return N.Vector3.Distance(a.numerics, b.numerics);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }

		// Approximately equal, as in Unity.
		public static bool operator ==(Vector3 a, Vector3 b) {
			return (a - b).numerics.LengthSquared() < 9.99999944E-11f;
		}

		public static bool operator !=(Vector3 a, Vector3 b) {
			return !(a == b);
		}

		public override bool Equals(object other) {
			return other is Vector3 && this == (Vector3)other;
		}

		public override int GetHashCode() {
			return numerics.GetHashCode();
		}

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Vector2 {

		public float x;
		public float y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero { get { return new Vector2(0, 0); } }

		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
		}
	}

	public struct Quaternion {

		/// <summary>
		/// This is internal, so code outside the engine can't use it, while Unity's
		/// Quaternion.identity is public.
		/// </summary>
		internal static readonly Quaternion identity = new Quaternion(N.Quaternion.Identity);
		private N.Quaternion value;

		private Quaternion(N.Quaternion value) {
			this.value = value;
		}

		// Degrees, turning around z, then x, then y, as Unity does.
		public static Quaternion Euler(float x, float y, float z) {
			const float toRadians = (float)(Math.PI / 180);
			return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * toRadians, x * toRadians, z * toRadians));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(a.value * b.value);
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 point) {
			return new Vector3(N.Vector3.Transform(point.numerics, rotation.value));
		}

		/// <summary>
		/// This is an internal instance method, while Unity offers the public static
		/// Quaternion.Inverse.
		/// </summary>
		internal Quaternion Inverse() {
			return new Quaternion(N.Quaternion.Inverse(value));
		}

		// Unity's Z-X-Y angles in degrees, each in 0..360.
		internal Vector3 eulerAngles {
			get {
				N.Quaternion q = N.Quaternion.Normalize(value);
				double x = Math.Asin(Math.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1, 1));
				double y = Math.Atan2(2 * (q.X * q.Z + q.W * q.Y), 1 - 2 * (q.X * q.X + q.Y * q.Y));
				double z = Math.Atan2(2 * (q.X * q.Y + q.W * q.Z), 1 - 2 * (q.X * q.X + q.Z * q.Z));
				return new Vector3(Degrees(x), Degrees(y), Degrees(z));
			}
		}

		private static float Degrees(double radians) {
			float degrees = (float)(radians * 180 / Math.PI) % 360;
			return degrees < 0 ? degrees + 360 : degrees;
		}
	}

	public struct Color {

		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Rect {

		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Mathf {
		public static float Abs(float f) { return Math.Abs(f); }
		public static int Abs(int value) { return Math.Abs(value); }
		public static float Max(float a, float b) { return Math.Max(a, b); }
		public static int Max(int a, int b) { return Math.Max(a, b); }
		public static float Atan(float f) { return (float)Math.Atan(f); }
		/// <summary>
		/// When min is above max this returns max, whereas Unity's Clamp returns min for a value
		/// below min.
		/// </summary>
		public static float Clamp(float value, float min, float max) { return Math.Min(Math.Max(value, min), max); }
	}

	public sealed class Random {

		private static readonly System.Random source = new System.Random();

		// Leaves out max.
		public static int Range(int min, int max) {
			return min < max ? source.Next(min, max) : min;
		}

		// Keeps max.
		public static float Range(float min, float max) {
			return min + source.Next((1 << 24) + 1) / (float)(1 << 24) * (max - min);
		}
	}
}

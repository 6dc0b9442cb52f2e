// Stand-in for the Unity engine (not the engine's code): vectors, rotations and plain values.
// Unity's axes: +z forward, +y up, +x right.
using System;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 down { get { return new Vector3 (0, -1, 0); } }
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }
		public static Vector3 left { get { return new Vector3 (-1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public static Vector3 back { get { return new Vector3 (0, 0, -1); } }

		public float this[int index] {
			get { return index == 0 ? x : index == 1 ? y : index == 2 ? z : throw new IndexOutOfRangeException ("Invalid Vector3 index!"); }
			set {
				if (index == 0) x = value;
				else if (index == 1) y = value;
				else if (index == 2) z = value;
				else throw new IndexOutOfRangeException ("Invalid Vector3 index!");
			}
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }

		internal static Vector3 Scale (Vector3 a, Vector3 b) { return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z); }
		internal static Vector3 Inverse (Vector3 a) { return new Vector3 (1 / a.x, 1 / a.y, 1 / a.z); }

		public static float Distance (Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return MathF.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			float d = Distance (current, target);
			return d <= maxDistanceDelta || d == 0 ? target : current + (target - current) * (maxDistanceDelta / d);
		}

		public override string ToString () {
			return string.Format (System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		// Turns about z, then x, then y, in degrees.
		public static Quaternion Euler (float x, float y, float z) {
			return Axis (0, 1, 0, y) * Axis (1, 0, 0, x) * Axis (0, 0, 1, z);
		}

		static Quaternion Axis (float ax, float ay, float az, float degrees) {
			float s = MathF.Sin (degrees * Mathf.Deg2Rad / 2);
			return new Quaternion (ax * s, ay * s, az * s, MathF.Cos (degrees * Mathf.Deg2Rad / 2));
		}

		internal static Quaternion Inverse (Quaternion q) {
			return new Quaternion (-q.x, -q.y, -q.z, q.w);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			// v + 2w(q x v) + 2 q x (q x v)
			Vector3 t = Cross (q, v) * 2;
			return v + t * q.w + Cross (q, t);
		}

		static Vector3 Cross (Quaternion q, Vector3 v) {
			return new Vector3 (q.y * v.z - q.z * v.y, q.z * v.x - q.x * v.z, q.x * v.y - q.y * v.x);
		}
	}

	public static class Mathf {
		public const float Deg2Rad = MathF.PI / 180;
		public const float Rad2Deg = 180 / MathF.PI;

		public static float Sin (float f) {
			return MathF.Sin (f);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red { get { return new Color (1, 0, 0, 1); } }
		public static Color yellow { get { return new Color (1, 0.92f, 0.016f, 1); } }
		public static Color white { get { return new Color (1, 1, 1, 1); } }
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();

		// The upper bound is left out.
		public static int Range (int min, int max) {
			return min < max ? random.Next (min, max) : min;
		}

		/// <summary>
		/// Unity's float Range includes max; here NextDouble stays below 1, so max itself is never
		/// returned.
		/// </summary>
		public static float Range (float min, float max) {
			return min + (float)random.NextDouble () * (max - min);
		}
	}
}

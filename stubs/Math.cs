// Stand-in for the engine's vector and rotation math (UnityEngine.Vector3, Quaternion, Mathf),
// computed for real, since the AI cars steer by it. Angles are in degrees; Euler angles apply z,
// then x, then y.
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
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return (float)Math.Sqrt (sqrMagnitude); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this * (1 / m) : new Vector3 (); } }

		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		/// <summary>
		/// Only vector times number is defined here; Unity also has number times vector and vector
		/// divided by number.
		/// </summary>
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public override string ToString () { return "(" + x.ToString ("F2") + ", " + y.ToString ("F2") + ", " + z.ToString ("F2") + ")"; }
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

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			var p = q * new Quaternion (v.x, v.y, v.z, 0) * Inverse (q);
			return new Vector3 (p.x, p.y, p.z);
		}

		public static Quaternion Inverse (Quaternion q) { return new Quaternion (-q.x, -q.y, -q.z, q.w); }

		static Quaternion Axis (float degrees, float ax, float ay, float az) {
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin (half);
			return new Quaternion (ax * s, ay * s, az * s, (float)Math.Cos (half));
		}

		public static Quaternion Euler (float x, float y, float z) { return Axis (y, 0, 1, 0) * Axis (x, 1, 0, 0) * Axis (z, 0, 0, 1); }

		public Vector3 eulerAngles {
			get {
				// From the rotation matrix of y * x * z: m12 = -sin x, m02 / m22 give y, m10 / m11 give z.
				double m12 = 2 * (y * z - w * x), m02 = 2 * (x * z + w * y), m22 = 1 - 2 * (x * x + y * y);
				double m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z);
				return new Vector3 (Degrees (Math.Asin (Math.Clamp (-m12, -1, 1))), Degrees (Math.Atan2 (m02, m22)), Degrees (Math.Atan2 (m10, m11)));
			}
		}

		static float Degrees (double radians) { return (float)((radians * 180 / Math.PI + 360) % 360); }

		/// <summary>The rotation whose forward is forward and whose up lies toward upwards.</summary>
		public static Quaternion LookRotation (Vector3 forward, Vector3 upwards) {
			Vector3 f = forward.normalized, r = Vector3.Cross (upwards, f).normalized;
			if (f.sqrMagnitude == 0 || r.sqrMagnitude == 0)
				return identity;
			Vector3 u = Vector3.Cross (f, r);
			// Columns r, u, f form the rotation matrix.
			float trace = r.x + u.y + f.z;
			if (trace > 0) {
				float s = (float)Math.Sqrt (trace + 1) * 2;
				return new Quaternion ((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			}
			if (r.x > u.y && r.x > f.z) {
				float s = (float)Math.Sqrt (1 + r.x - u.y - f.z) * 2;
				return new Quaternion (s / 4, (r.y + u.x) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z) {
				float s = (float)Math.Sqrt (1 + u.y - r.x - f.z) * 2;
				return new Quaternion ((r.y + u.x) / s, s / 4, (u.z + f.y) / s, (f.x - r.z) / s);
			}
			float t = (float)Math.Sqrt (1 + f.z - r.x - u.y) * 2;
			return new Quaternion ((f.x + r.z) / t, (u.z + f.y) / t, t / 4, (r.y - u.x) / t);
		}

		/// <summary>The angle in degrees of the smallest rotation from a to b.</summary>
		public static float Angle (Quaternion a, Quaternion b) {
			float dot = Math.Abs (a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w);
			return dot > 0.999999f ? 0 : (float)(Math.Acos (dot) * 360 / Math.PI);
		}

		public override string ToString () { return eulerAngles.ToString (); }
	}

	public static class Mathf {
		public const float Infinity = float.PositiveInfinity;

		public static float Round (float f) { return (float)Math.Round (f); }

		public static int RoundToInt (float f) { return (int)Math.Round (f); }

		public static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp (t, 0, 1); }

		public static float Clamp (float value, float min, float max) { return value < min ? min : value > max ? max : value; }

		/// <summary>
		/// Only the int overload exists here; Unity's Mathf also has float and params overloads of
		/// Max.
		/// </summary>
		public static int Max (int a, int b) { return Math.Max (a, b); }
	}
}

// Stand-in for the Unity engine: vectors and rotations.
using System;
using System.Globalization;

namespace UnityEngine {
	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Vector3 (float x, float y) : this(x, y, 0) {
		}

		/// <summary>
		/// Internal here, so only code in this assembly can use it, whereas Unity's
		/// Vector3.magnitude is public; normalized, Cross, Inverse and LookRotation are likewise
		/// internal here but public in Unity.
		/// </summary>
		internal float magnitude {
			get { return (float)Math.Sqrt(x * x + y * y + z * z); }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		/// <summary>
		/// Equal when less than 0.00001 apart.
		/// </summary>
		public static bool operator == (Vector3 a, Vector3 b) {
			return (a - b).magnitude < 1e-5f;
		}

		public static bool operator != (Vector3 a, Vector3 b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return other is Vector3 v && x == v.x && y == v.y && z == v.z;
		}

		public override int GetHashCode () {
			return HashCode.Combine(x, y, z);
		}

		/// <summary>
		/// Steps from current toward target by at most maxDistanceDelta, landing exactly on the
		/// target once it is within one step.
		/// </summary>
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 toTarget = target - current;
			float distance = toTarget.magnitude;
			if (distance <= maxDistanceDelta || distance == 0) {
				return target;
			}
			return current + toTarget * (maxDistanceDelta / distance);
		}

		public static float Distance (Vector3 a, Vector3 b) {
			return (a - b).magnitude;
		}

		internal static Vector3 Cross (Vector3 a, Vector3 b) {
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		internal Vector3 normalized {
			get { return magnitude > 1e-5f ? this * (1 / magnitude) : new Vector3(0, 0, 0); }
		}

		public override string ToString () {
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Vector2 {
		public float x;
		public float y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		/// <summary>
		/// Only this direction converts here; Unity also converts a Vector3 to a Vector2
		/// implicitly.
		/// </summary>
		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3(v.x, v.y, 0);
		}
	}

	public struct Quaternion {
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity {
			get { return new Quaternion(0, 0, 0, 1); }
		}

		/// <summary>
		/// Rotation by z degrees about z, then x about x, then y about y.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z) {
			return AngleAxis(y, new Vector3(0, 1, 0)) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, new Vector3(0, 0, 1));
		}

		static Quaternion AngleAxis (float degrees, Vector3 axis) {
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}

		/// <summary>
		/// Equal when the two describe almost the same rotation (dot product above 1 - 0.000001).
		/// </summary>
		public static bool operator == (Quaternion a, Quaternion b) {
			return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w > 1 - 1e-6f;
		}

		public static bool operator != (Quaternion a, Quaternion b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return other is Quaternion q && x == q.x && y == q.y && z == q.z && w == q.w;
		}

		public override int GetHashCode () {
			return HashCode.Combine(x, y, z, w);
		}

		internal static Quaternion Inverse (Quaternion q) {
			float norm = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
			return new Quaternion(-q.x / norm, -q.y / norm, -q.z / norm, q.w / norm);
		}

		/// <summary>
		/// The rotation whose z axis points along forward and whose y axis is as near world up as
		/// it can be.
		/// </summary>
		internal static Quaternion LookRotation (Vector3 forward) {
			Vector3 f = forward.normalized;
			if (f.magnitude == 0) {
				return identity;
			}
			Vector3 up = Math.Abs(f.y) > 0.9999f ? new Vector3(0, 0, -Math.Sign(f.y)) : new Vector3(0, 1, 0);
			Vector3 r = Vector3.Cross(up, f).normalized;
			Vector3 u = Vector3.Cross(f, r);
			float trace = r.x + u.y + f.z;
			if (trace > 0) {
				float s = (float)Math.Sqrt(trace + 1) * 2;
				return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			}
			if (r.x > u.y && r.x > f.z) {
				float s = (float)Math.Sqrt(1 + r.x - u.y - f.z) * 2;
				return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z) {
				float s = (float)Math.Sqrt(1 + u.y - r.x - f.z) * 2;
				return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			float sz = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2;
			return new Quaternion((f.x + r.z) / sz, (f.y + u.z) / sz, sz / 4, (r.y - u.x) / sz);
		}

		public override string ToString () {
			return string.Format(CultureInfo.InvariantCulture, "({0:F5}, {1:F5}, {2:F5}, {3:F5})", x, y, z, w);
		}
	}
}

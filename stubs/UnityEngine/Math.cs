// Stand-in for the Unity engine: vectors, rotations and the math helpers the scripts call.
// Unity's axes are kept: y is up, z is forward and x is right; System.Numerics does the sums.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }
		internal N.Vector3 n { get { return new N.Vector3(x, y, z); } }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		internal static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public float magnitude { get { return n.Length(); } }
		public float sqrMagnitude { get { return n.LengthSquared(); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		// As in Unity, vectors closer than 1e-5 count as equal.
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 1e-10f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object other) { return other is Vector3 && this == (Vector3)other; }
		public override int GetHashCode() { return n.GetHashCode(); }
		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * Mathf.Clamp01(t);
		}

		/// <summary>
		/// Turns the direction through the angle between the two and moves the length linearly, so
		/// the path arcs about the origin.
		/// </summary>
		public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp01(t);
			float ma = a.magnitude, mb = b.magnitude;
			if (ma < 1e-5f || mb < 1e-5f)
				return Lerp(a, b, t);
			N.Vector3 da = a.n / ma, db = b.n / mb;
			float omega = (float)Math.Acos(Math.Clamp(N.Vector3.Dot(da, db), -1f, 1f));
			float sin = (float)Math.Sin(omega);
			if (sin < 1e-5f)
				return Lerp(a, b, t);
			N.Vector3 d = (da * (float)Math.Sin((1 - t) * omega) + db * (float)Math.Sin(t * omega)) / sin;
			return new Vector3(d) * (ma + (mb - ma) * t);
		}

		/// <summary>
		/// Turns current toward target by at most maxRadiansDelta and changes its length by at most
		/// maxMagnitudeDelta; a zero vector has no direction, so it simply moves toward target.
		/// </summary>
		public static Vector3 RotateTowards(Vector3 current, Vector3 target, float maxRadiansDelta, float maxMagnitudeDelta)
		{
			float mc = current.magnitude, mt = target.magnitude;
			if (mc < 1e-5f || mt < 1e-5f)
			{
				Vector3 gap = target - current;
				float g = gap.magnitude;
				return g <= maxMagnitudeDelta || g < 1e-5f ? target : current + gap / g * maxMagnitudeDelta;
			}
			N.Vector3 dc = current.n / mc, dt = target.n / mt;
			float angle = (float)Math.Acos(Math.Clamp(N.Vector3.Dot(dc, dt), -1f, 1f));
			float length = mc + Mathf.Clamp(mt - mc, -maxMagnitudeDelta, maxMagnitudeDelta);
			if (angle <= maxRadiansDelta || angle < 1e-5f)
				return new Vector3(dt) * length;
			N.Vector3 axis = N.Vector3.Cross(dc, dt);
			if (axis.LengthSquared() < 1e-10f)
				axis = Math.Abs(dc.Y) < 0.99f ? N.Vector3.UnitY : N.Vector3.UnitX;
			N.Quaternion turn = N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis), maxRadiansDelta);
			return new Vector3(N.Vector3.Transform(dc, turn)) * length;
		}
	}

	public struct Quaternion
	{
		internal N.Quaternion q;

		internal Quaternion(N.Quaternion q) { this.q = q; }

		internal static Quaternion identity { get { return new Quaternion(N.Quaternion.Identity); } }

		/// <summary>
		/// Degrees about z, then x, then y, as in Unity.
		/// </summary>
		public static Quaternion Euler(Vector3 euler)
		{
			return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(euler.y * Mathf.Deg2Rad, euler.x * Mathf.Deg2Rad, euler.z * Mathf.Deg2Rad));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion(N.Quaternion.Normalize(a.q * b.q)); }
		public static Vector3 operator *(Quaternion r, Vector3 v) { return new Vector3(N.Vector3.Transform(v.n, r.q)); }

		internal Quaternion inverse { get { return new Quaternion(N.Quaternion.Inverse(q)); } }

		/// <summary>
		/// The rotation that turns z toward forward with y kept up; a zero forward gives no rotation.
		/// </summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			if (forward.sqrMagnitude < 1e-10f)
				return identity;
			N.Vector3 z = N.Vector3.Normalize(forward.n);
			N.Vector3 x = N.Vector3.Cross(N.Vector3.UnitY, z);
			x = x.LengthSquared() < 1e-10f ? N.Vector3.UnitX : N.Vector3.Normalize(x);
			N.Vector3 y = N.Vector3.Cross(z, x);
			N.Matrix4x4 m = new N.Matrix4x4(x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1);
			return new Quaternion(N.Quaternion.Normalize(N.Quaternion.CreateFromRotationMatrix(m)));
		}

		/// <summary>
		/// The angle in degrees between two rotations.
		/// </summary>
		public static float Angle(Quaternion a, Quaternion b)
		{
			float dot = Math.Min(Math.Abs(N.Quaternion.Dot(a.q, b.q)), 1f);
			return dot > 0.999999f ? 0 : (float)Math.Acos(dot) * 2 * Mathf.Rad2Deg;
		}

		public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta)
		{
			float angle = Angle(from, to);
			if (angle < 1e-4f)
				return to;
			float t = Math.Min(1f, maxDegreesDelta / angle);
			return new Quaternion(N.Quaternion.Slerp(from.q, to.q, t));
		}

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			return new Quaternion(N.Quaternion.Normalize(N.Quaternion.Lerp(a.q, b.q, Mathf.Clamp01(t))));
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180);
		public const float Rad2Deg = (float)(180 / Math.PI);

		public static float Abs(float f) { return Math.Abs(f); }
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
		public static float Min(float a, float b) { return Math.Min(a, b); }
		public static float Max(float a, float b) { return Math.Max(a, b); }
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float Clamp01(float value) { return Clamp(value, 0, 1); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		/// <summary>
		/// A whole number from min up to, but not including, max.
		/// </summary>
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
	}
}

// Stand-in for the Unity engine's maths types: vectors, quaternions (Euler angles in Unity's
// order, z then x then y) and the few helpers that the scripts call.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3 (0, 0, 0);
		public static Vector3 forward => new Vector3 (0, 0, 1);
		public float magnitude => (float) Math.Sqrt (Dot (this, this));
		public Vector3 normalized => magnitude > 0 ? this / magnitude : zero;

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator - (Vector3 a) => new Vector3 (-a.x, -a.y, -a.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static Vector3 operator * (float d, Vector3 a) => a * d;
		public static Vector3 operator / (Vector3 a, float d) => new Vector3 (a.x / d, a.y / d, a.z / d);

		public static float Dot (Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross (Vector3 a, Vector3 b) => new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01 (t);

		/// <summary>Turns the direction from a's to b's and moves the length from a's to b's.</summary>
		public static Vector3 Slerp (Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp01 (t);
			float angle = (float) Math.Acos (Math.Clamp (Dot (a.normalized, b.normalized), -1, 1));
			if (Math.Sin (angle) < 1e-4) return Lerp (a, b, t);
			var direction = (a.normalized * (float) Math.Sin ((1 - t) * angle) + b.normalized * (float) Math.Sin (t * angle)) / (float) Math.Sin (angle);
			return direction * Mathf.Lerp (a.magnitude, b.magnitude, t);
		}

		public override string ToString () => $"({x:0.0}, {y:0.0}, {z:0.0})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity => new Quaternion (0, 0, 0, 1);

		public static Quaternion Euler (float x, float y, float z) => Axis (new Vector3 (0, 1, 0), y) * Axis (new Vector3 (1, 0, 0), x) * Axis (new Vector3 (0, 0, 1), z);

		static Quaternion Axis (Vector3 axis, float degrees)
		{
			float s = (float) Math.Sin (degrees * Math.PI / 360);
			return new Quaternion (axis.x * s, axis.y * s, axis.z * s, (float) Math.Cos (degrees * Math.PI / 360));
		}

		public Vector3 eulerAngles => new Vector3 (
			Degrees (Math.Asin (Math.Clamp (2 * (w * x - y * z), -1, 1))),
			Degrees (Math.Atan2 (2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
			Degrees (Math.Atan2 (2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));

		static float Degrees (double radians)
		{
			float d = (float) (radians * 180 / Math.PI) % 360;
			return d < 0 ? d + 360 : d;
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			var u = new Vector3 (q.x, q.y, q.z);
			var t = 2 * Vector3.Cross (u, v);
			return v + q.w * t + Vector3.Cross (u, t);
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct LayerMask
	{
		public int value;
	}

	public static class Mathf
	{
		public static float Clamp01 (float t) => Math.Clamp (t, 0, 1);
		public static float Lerp (float a, float b, float t) => a + (b - a) * Clamp01 (t);

		/// <summary>A critically damped spring towards target, taking the short way round the circle,
		/// over this frame's Time.deltaTime.</summary>
		public static float SmoothDampAngle (float current, float target, ref float currentVelocity, float smoothTime)
		{
			// Unlike Unity's version, this spring uses the exact exponential decay, has no maximum
			// speed and has no check that stops it overshooting the target.
			float change = (current - target) % 360;
			change += change > 180 ? -360 : change < -180 ? 360 : 0;
			target = current - change;
			float omega = 2 / smoothTime, dt = Time.deltaTime;
			float decay = (float) Math.Exp (-omega * dt), temp = (currentVelocity + omega * change) * dt;
			currentVelocity = (currentVelocity - omega * temp) * decay;
			return target + (change + temp) * decay;
		}
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random ();

		public static int Range (int min, int max) => generator.Next (min, max);
	}
}

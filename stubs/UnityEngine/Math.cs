// Stand-in for the Unity engine's math types: only the members the scripts call. Angles are in degrees.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }

		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 toTarget = target - current;
			float distance = toTarget.magnitude;
			if (distance <= maxDistanceDelta || distance == 0) { return target; }
			return current + toTarget * (maxDistanceDelta / distance);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		// Rotates about Z, then X, then Y, as the engine does.
		public static Quaternion Euler (float x, float y, float z) {
			double hx = x * Math.PI / 360, hy = y * Math.PI / 360, hz = z * Math.PI / 360;
			double cx = Math.Cos (hx), sx = Math.Sin (hx), cy = Math.Cos (hy), sy = Math.Sin (hy), cz = Math.Cos (hz), sz = Math.Sin (hz);
			return new Quaternion ((float)(cy * sx * cz + sy * cx * sz), (float)(sy * cx * cz - cy * sx * sz),
				(float)(cy * cx * sz - sy * sx * cz), (float)(cy * cx * cz + sy * sx * sz));
		}

		// Each angle in 0–360.
		public Vector3 eulerAngles {
			get {
				double pitch = Math.Asin (Math.Clamp (2 * (w * x - y * z), -1, 1));
				double yaw = Math.Atan2 (2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				double roll = Math.Atan2 (2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3 (Degrees (pitch), Degrees (yaw), Degrees (roll));
			}
		}

		static float Degrees (double radians) { return (float)((radians * 180 / Math.PI % 360 + 360) % 360); }

		// Looks along forward with the world's up; identity for a zero vector.
		public static Quaternion LookRotation (Vector3 forward) {
			float length = forward.magnitude;
			if (length == 0) { return identity; }
			return Euler ((float)(-Math.Asin (forward.y / length) * 180 / Math.PI), (float)(Math.Atan2 (forward.x, forward.z) * 180 / Math.PI), 0);
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			t = Mathf.Clamp (t, 0, 1);
			double dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w, sign = dot < 0 ? -1 : 1;
			double angle = Math.Acos (Math.Min (dot * sign, 1));
			if (angle < 1e-4) { return b; }
			double wa = Math.Sin ((1 - t) * angle) / Math.Sin (angle), wb = sign * Math.Sin (t * angle) / Math.Sin (angle);
			return new Quaternion ((float)(wa * a.x + wb * b.x), (float)(wa * a.y + wb * b.y), (float)(wa * a.z + wb * b.z), (float)(wa * a.w + wb * b.w));
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			// v + w t + u × t, where u is the vector part and t = 2 u × v
			float tx = 2 * (q.y * v.z - q.z * v.y), ty = 2 * (q.z * v.x - q.x * v.z), tz = 2 * (q.x * v.y - q.y * v.x);
			return new Vector3 (v.x + q.w * tx + q.y * tz - q.z * ty, v.y + q.w * ty + q.z * tx - q.x * tz, v.z + q.w * tz + q.x * ty - q.y * tx);
		}
	}

	public static class Mathf {
		public static int RoundToInt (float f) { return (int)Math.Round (f); }

		public static float Clamp (float value, float min, float max) { return value < min ? min : value > max ? max : value; }
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains (Vector3 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}

	public static class Random {
		static System.Random generator = new System.Random ();

		// The maximum is excluded.
		public static int Range (int min, int max) { return generator.Next (min, max); }
	}
}

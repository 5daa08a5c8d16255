// Stand-in for Unity's math types (the engine is not here), with what the scripts and the host use.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(Dot(this, this)); } }

		public void Normalize() {
			float m = magnitude;
			// A tiny nonzero vector is scaled up here, whereas Unity sets a vector below its
			// epsilon to zero.
			if (m > 0) this = this * (1 / m);
		}

		public static float Dot(Vector3 a, Vector3 b) {
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			return a + (b - a) * Mathf.Lerp(0, 1, t);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public override string ToString() {
			return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Vector2 {
		public static Vector2 zero { get { return new Vector2(); } }
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion AngleAxis(float angle, Vector3 axis) {
			axis.Normalize();
			double half = angle * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
		}

		// Faces forward with the world's up above: a turn about up, then a tilt about right.
		public static Quaternion LookRotation(Vector3 forward) {
			forward.Normalize();
			return AngleAxis((float)(Math.Atan2(forward.x, forward.z) * 180 / Math.PI), Vector3.up)
				* AngleAxis((float)(-Math.Asin(forward.y) * 180 / Math.PI), new Vector3(1, 0, 0));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public static class Mathf {
		public const float PI = (float)Math.PI;

		// t is clamped to 0..1.
		public static float Lerp(float a, float b, float t) {
			return a + (b - a) * Math.Max(0f, Math.Min(1f, t));
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		// The upper bound is excluded.
		public static int Range(int min, int max) {
			return random.Next(min, max);
		}

		/// <summary>
		/// NextDouble stays below 1, so max is never returned here; Unity's float Range can return
		/// max.
		/// </summary>
		public static float Range(float min, float max) {
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	// Nothing is drawn, so a Rect and a Color keep nothing.
	public struct Rect {
		public Rect(float x, float y, float width, float height) { }
	}

	public struct Color {
		public Color(float r, float g, float b, float a) { }
	}
}

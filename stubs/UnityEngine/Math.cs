// Stand-in for the Unity engine's math types: Vector2, Vector3, Quaternion (kept as euler angles),
// Mathf and Random, with only the members that the game's scripts and the start call. Not the engine.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}
	}

	public struct Quaternion {
		public Vector3 eulerAngles;

		public static Quaternion identity {
			get { return new Quaternion(); }
		}
	}

	public static class Mathf {
		public static float Abs(float f) {
			return Math.Abs(f);
		}

		public static float Sign(float f) {
			return f >= 0f ? 1f : -1f;
		}

		public static float Min(float a, float b) {
			return Math.Min(a, b);
		}

		public static int Min(int a, int b) {
			return Math.Min(a, b);
		}

		public static int Max(int a, int b) {
			return Math.Max(a, b);
		}

		public static int RoundToInt(float f) {
			return (int)Math.Round(f);
		}

		public static int FloorToInt(float f) {
			return (int)Math.Floor(f);
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		public static float value {
			get { return (float)random.NextDouble(); }
		}

		/// <summary>
		/// Either bound may be the larger.
		/// </summary>
		public static float Range(float min, float max) {
			return min + (max - min) * value;
		}

		/// <summary>
		/// Excludes max.
		/// </summary>
		public static int Range(int min, int max) {
			return max <= min ? min : random.Next(min, max);
		}
	}
}

// A plain stand-in for the Unity engine: vectors, colours and the maths the scripts call.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3 (1f, 1f, 1f); } }
		public static Vector3 up { get { return new Vector3 (0f, 1f, 0f); } }
		public static Vector3 left { get { return new Vector3 (-1f, 0f, 0f); } }

		public float magnitude { get { return (float)Math.Sqrt (Dot (this, this)); } }

		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

		internal float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }

		public static float Dot (Vector3 a, Vector3 b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static float Distance (Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		// Degrees between the two directions, 0 to 180.
		public static float Angle (Vector3 from, Vector3 to)
		{
			float m = from.magnitude * to.magnitude;
			return m < 1e-5f ? 0f : (float)Math.Acos (Math.Clamp (Dot (from, to) / m, -1f, 1f)) * Mathf.Rad2Deg;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }

		public override string ToString ()
		{
			return FormattableString.Invariant ($"({x:F1}, {y:F1}, {z:F1})");
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 down { get { return new Vector2 (0f, -1f); } }

		public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }

		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0f); }
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion (); } }
	}

	public struct Color
	{
		public float r, g, b;

		public static Color red { get { return new Color { r = 1f }; } }
		public static Color green { get { return new Color { g = 1f }; } }
		public static Color blue { get { return new Color { b = 1f }; } }
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180.0);
		public const float Rad2Deg = (float)(180.0 / Math.PI);

		public static float Abs (float f) { return Math.Abs (f); }

		public static int Clamp (int value, int min, int max) { return Math.Clamp (value, min, max); }
	}

	public static class Random
	{
		internal static System.Random source = new System.Random ();

		// The upper bound is excluded.
		public static int Range (int min, int max) { return min < max ? source.Next (min, max) : min; }

		/// <summary>
		/// Because NextDouble stays below 1, this float Range never returns max, unlike Unity,
		/// whose float Range can return max.
		/// </summary>
		public static float Range (float min, float max) { return min + (float)source.NextDouble () * (max - min); }
	}
}

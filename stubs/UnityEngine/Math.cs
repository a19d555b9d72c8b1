// Stand-in for the Unity engine: Vector3, Vector2, Quaternion, Color, Mathf and Random. Not the engine;
// only the members the game's scripts call.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 one
		{
			get { return new Vector3(1, 1, 1); }
		}

		public static Vector3 right
		{
			get { return new Vector3(1, 0, 0); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Quaternion
	{
		/// <summary>
		/// No components in this stub, unlike Unity, whose identity is w 1 with x, y and z 0.
		/// </summary>
		public static Quaternion identity
		{
			get { return new Quaternion(); }
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t)
		{
			t = t < 0 ? 0 : (t > 1 ? 1 : t);
			return a + (b - a) * t;
		}

		public static int FloorToInt(float f)
		{
			return (int)Math.Floor(f);
		}

		// Halves round to even, as the engine's does.
		public static int RoundToInt(float f)
		{
			return (int)Math.Round(f);
		}
	}

	public static class Random
	{
		static System.Random sRandom = new System.Random();

		/// <summary>
		/// Draws from System.Random here, so a seed yields other numbers than in Unity.
		/// </summary>
		public static int seed
		{
			set { sRandom = new System.Random(value); }
		}

		// The upper bound is excluded.
		public static int Range(int min, int max)
		{
			return sRandom.Next(min, max);
		}
	}
}

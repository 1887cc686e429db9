// Stand-in for the Unity engine: the value types that the scripts use.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y); } }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward { get { return new Vector3 (0f, 0f, 1f); } }
		public float magnitude { get { return N.Length (); } }
		internal System.Numerics.Vector3 N { get { return new System.Numerics.Vector3 (x, y, z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
	}

	public struct Quaternion
	{
		internal System.Numerics.Quaternion q;

		public static Quaternion identity { get { return new Quaternion { q = System.Numerics.Quaternion.Identity }; } }

		// Degrees, each 0..360, in Unity's order: z, then x, then y.
		public Vector3 eulerAngles {
			get {
				float x = (float)Math.Asin (Math.Clamp (2f * (q.W * q.X - q.Y * q.Z), -1f, 1f));
				float y = (float)Math.Atan2 (2f * (q.W * q.Y + q.X * q.Z), 1f - 2f * (q.X * q.X + q.Y * q.Y));
				float z = (float)Math.Atan2 (2f * (q.W * q.Z + q.X * q.Y), 1f - 2f * (q.X * q.X + q.Z * q.Z));
				return new Vector3 (Degrees (x), Degrees (y), Degrees (z));
			}
		}

		static float Degrees (float radians)
		{
			return (radians * 180f / (float)Math.PI + 360f) % 360f;
		}

		public static Vector3 operator * (Quaternion rotation, Vector3 point)
		{
			System.Numerics.Vector3 v = System.Numerics.Vector3.Transform (point.N, rotation.q);
			return new Vector3 (v.X, v.Y, v.Z);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", x, y, width, height);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public static Color green { get { return new Color { g = 1f, a = 1f }; } }
	}
}

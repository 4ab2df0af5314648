// Stand-in for the Unity engine: vectors, rotations, rectangles and random numbers.
namespace UnityEngine
{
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

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }

		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }

		public static Vector3 left { get { return new Vector3(-1f, 0f, 0f); } }

		public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }

		public float magnitude { get { return Mathf.Sqrt(Dot(this, this)); } }

		/// <summary>
		/// A zero vector gives NaN components here, while Unity's normalized returns the zero
		/// vector for very short vectors.
		/// </summary>
		public Vector3 normalized { get { return this / magnitude; } }

		public static float Dot(Vector3 a, Vector3 b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }

		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static Vector3 operator *(float d, Vector3 a) { return a * d; }

		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		/// <summary>
		/// Degrees about each axis, turned as Unity turns them: about z, then x, then y.
		/// </summary>
		public static Quaternion Euler(Vector3 euler)
		{
			return aboutAxis(Vector3.up, euler.y) * aboutAxis(Vector3.right, euler.x) * aboutAxis(new Vector3(0f, 0f, 1f), euler.z);
		}

		private static Quaternion aboutAxis(Vector3 axis, float degrees)
		{
			float half = degrees * Mathf.Deg2Rad / 2f;
			Vector3 part = axis * Mathf.Sin(half);
			return new Quaternion(part.x, part.y, part.z, (float)System.Math.Cos(half));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			Quaternion turned = rotation * new Quaternion(point.x, point.y, point.z, 0f) * new Quaternion(-rotation.x, -rotation.y, -rotation.z, rotation.w);
			return new Vector3(turned.x, turned.y, turned.z);
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(System.Math.PI / 180.0);

		public static float Sin(float f) { return (float)System.Math.Sin(f); }

		public static float Tan(float f) { return (float)System.Math.Tan(f); }

		public static float Sqrt(float f) { return (float)System.Math.Sqrt(f); }
	}

	public static class Random
	{
		private static readonly System.Random _random = new System.Random();

		/// <summary>
		/// Whole numbers from min up to max, max excluded.
		/// </summary>
		public static int Range(int min, int max)
		{
			return _random.Next(min, max);
		}

		/// <summary>
		/// Any number from min to max, both included.
		/// </summary>
		public static float Range(float min, float max)
		{
			return min + (float)_random.NextDouble() * (max - min);
		}
	}
}

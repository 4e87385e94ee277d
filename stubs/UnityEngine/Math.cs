// Stand-in of the Unity engine (UnityEngine): vectors, rotations, colours and the small math and
// random helpers that the game's scripts call. Plain value types with Unity's meanings.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero { get { return new Vector2(0, 0); } }

		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }

		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }

		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }

		public override string ToString() { return "(" + x + ", " + y + ")"; }
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		internal static Vector3 minus(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		internal static Vector3 scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		internal static Vector3 unscale(Vector3 a, Vector3 b) { return new Vector3(div(a.x, b.x), div(a.y, b.y), div(a.z, b.z)); }

		static float div(float a, float b) { return b == 0 ? 0 : a / b; }

		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		internal Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		internal static Quaternion euler(float xdeg, float ydeg, float zdeg)
		{
			// Unity applies z, then x, then y.
			return mul(mul(axis(0, 1, 0, ydeg), axis(1, 0, 0, xdeg)), axis(0, 0, 1, zdeg));
		}

		internal static Quaternion axis(float ax, float ay, float az, float deg)
		{
			double h = deg * Math.PI / 360;
			float s = (float)Math.Sin(h);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(h));
		}

		internal static Quaternion mul(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		internal Vector3 rotate(Vector3 v)
		{
			Quaternion r = mul(mul(this, new Quaternion(v.x, v.y, v.z, 0)), inverse);
			return new Vector3(r.x, r.y, r.z);
		}

		internal Quaternion inverse { get { return new Quaternion(-x, -y, -z, w); } }

		internal Quaternion normalized
		{
			get
			{
				float n = (float)Math.Sqrt(x * x + y * y + z * z + w * w);
				return n == 0 ? identity : new Quaternion(x / n, y / n, z / n, w / n);
			}
		}

		/// <summary>The angle about z in degrees, in -180..180, as Rigidbody2D.rotation reads it.</summary>
		internal float zangle
		{
			get
			{
				Vector3 r = rotate(new Vector3(1, 0, 0));
				return (float)(Math.Atan2(r.y, r.x) * 180 / Math.PI);
			}
		}

		internal static Quaternion look(Vector3 f, Vector3 up)
		{
			float n = (float)Math.Sqrt(f.x * f.x + f.y * f.y + f.z * f.z);
			if (n == 0) return identity;
			f = f / n;
			Vector3 r = cross(up, f);
			float rn = (float)Math.Sqrt(r.x * r.x + r.y * r.y + r.z * r.z);
			if (rn == 0) return identity;
			r = r / rn;
			Vector3 u = cross(f, r);
			// Rotation matrix with columns r, u, f to a quaternion.
			float m00 = r.x, m01 = u.x, m02 = f.x, m10 = r.y, m11 = u.y, m12 = f.y, m20 = r.z, m21 = u.z, m22 = f.z;
			float tr = m00 + m11 + m22;
			if (tr > 0)
			{
				float s = (float)Math.Sqrt(tr + 1) * 2;
				return new Quaternion((m21 - m12) / s, (m02 - m20) / s, (m10 - m01) / s, s / 4);
			}
			if (m00 > m11 && m00 > m22)
			{
				float s = (float)Math.Sqrt(1 + m00 - m11 - m22) * 2;
				return new Quaternion(s / 4, (m01 + m10) / s, (m02 + m20) / s, (m21 - m12) / s);
			}
			if (m11 > m22)
			{
				float s = (float)Math.Sqrt(1 + m11 - m00 - m22) * 2;
				return new Quaternion((m01 + m10) / s, s / 4, (m12 + m21) / s, (m02 - m20) / s);
			}
			float s2 = (float)Math.Sqrt(1 + m22 - m00 - m11) * 2;
			return new Quaternion((m02 + m20) / s2, (m12 + m21) / s2, s2 / 4, (m10 - m01) / s2);
		}

		static Vector3 cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public Color(float r, float g, float b) : this(r, g, b, 1) { }

		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color green { get { return new Color(0, 1, 0, 1); } }

		public static Color Lerp(Color a, Color b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}

		public override string ToString() { return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")"; }
	}

	public struct Rect
	{
		internal float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		internal bool holds(float px, float py) { return px >= x && px <= x + width && py >= y && py <= y + height; }
	}

	public struct Bounds
	{
		internal Vector3 extent;

		public Vector3 size { get { return extent; } }
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }

		public static float Abs(float f) { return Math.Abs(f); }

		public static float Floor(float f) { return (float)Math.Floor(f); }

		internal static float Clamp01(float t) { return t < 0 ? 0 : t > 1 ? 1 : t; }
	}

	public static class Random
	{
		internal static System.Random rng = new System.Random();

		/// <summary>Integers: max excluded; reversed bounds give a value between the two.</summary>
		public static int Range(int min, int max)
		{
			if (min == max) return min;
			return min < max ? rng.Next(min, max) : rng.Next(max + 1, min + 1);
		}

		/// <summary>Floats: both bounds included, in either order.</summary>
		public static float Range(float min, float max)
		{
			return min + (max - min) * (float)rng.NextDouble();
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum TextureFormat { RGB24 }

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }

	public struct Touch
	{
		internal Vector2 pos;
		internal TouchPhase ph;

		public Vector2 position { get { return pos; } }
		public TouchPhase phase { get { return ph; } }
	}
}

// Stand-in for the Unity engine: Vector2, Vector3, Quaternion, Color, Color32, Rect, Mathf and Random.
using System;
using System.Globalization;

namespace UnityEngine;

public struct Vector2
{
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
	public static Vector2 zero => new(0, 0);
	public static Vector2 one => new(1, 1);
	public static Vector2 up => new(0, 1);
	public float magnitude => (float)Math.Sqrt(x * x + y * y);
	public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
	public static Vector2 operator -(Vector2 a, Vector2 b) => new(a.x - b.x, a.y - b.y);
	public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
	public static bool operator ==(Vector2 a, Vector2 b) => (a - b).magnitude < 1E-05f;
	public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
	public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
	public static Vector2 Scale(Vector2 a, Vector2 b) => new(a.x * b.x, a.y * b.y);
	public override bool Equals(object o) => o is Vector2 && this == (Vector2)o;
	public override int GetHashCode() => x.GetHashCode() ^ y.GetHashCode() << 2;
	public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
}

public struct Vector3
{
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public Vector3(float x, float y) : this(x, y, 0) { }
	public static Vector3 zero => new(0, 0, 0);
	public static Vector3 one => new(1, 1, 1);
	public static Vector3 down => new(0, -1, 0);
	public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
	public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
	public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1E-05f;
	public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
	public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);
	public override bool Equals(object o) => o is Vector3 && this == (Vector3)o;
	public override int GetHashCode() => x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2;
	public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
}

public struct Quaternion
{
	public float x, y, z, w;
	public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	public static Quaternion identity => new(0, 0, 0, 1);

	// Unity's order: z, then x, then y.
	public static Quaternion Euler(float x, float y, float z)
	{
		double hx = x * Math.PI / 360, hy = y * Math.PI / 360, hz = z * Math.PI / 360;
		double cx = Math.Cos(hx), sx = Math.Sin(hx), cy = Math.Cos(hy), sy = Math.Sin(hy), cz = Math.Cos(hz), sz = Math.Sin(hz);
		return new Quaternion((float)(cy * sx * cz + sy * cx * sz), (float)(sy * cx * cz - cy * sx * sz),
			(float)(cy * cx * sz - sy * sx * cz), (float)(cy * cx * cz + sy * sx * sz));
	}
	public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

	public Vector3 eulerAngles
	{
		get
		{
			double s = Math.Max(-1.0, Math.Min(1.0, 2.0 * (w * x - y * z)));
			if (Math.Abs(s) > 0.9999) return new Vector3(Deg(Math.Asin(s)), Deg(Math.Atan2(-2.0 * (x * z - w * y), 1 - 2.0 * (y * y + z * z))), 0);
			return new Vector3(Deg(Math.Asin(s)), Deg(Math.Atan2(2.0 * (x * z + w * y), 1 - 2.0 * (x * x + y * y))),
				Deg(Math.Atan2(2.0 * (x * y + w * z), 1 - 2.0 * (x * x + z * z))));
		}
	}
	static float Deg(double r) { var d = (float)(r * 180.0 / Math.PI) % 360f; return d < 0 ? d + 360f : d; }
}

public struct Color
{
	public float r, g, b, a;
	public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public Color(float r, float g, float b) : this(r, g, b, 1f) { }
	public static Color black => new(0, 0, 0, 1);
	public static Color white => new(1, 1, 1, 1);
	public static Color gray => new(0.5f, 0.5f, 0.5f, 1);
	public static Color grey => gray;
	public static Color yellow => new(1, 0.92156863f, 0.015686275f, 1);
	public static Color clear => new(0, 0, 0, 0);
	public static Color operator *(Color a, Color b) => new(a.r * b.r, a.g * b.g, a.b * b.b, a.a * b.a);
	public static Color operator *(Color a, float d) => new(a.r * d, a.g * d, a.b * d, a.a * d);
	public static Color operator +(Color a, Color b) => new(a.r + b.r, a.g + b.g, a.b + b.b, a.a + b.a);
	public static Color operator -(Color a, Color b) => new(a.r - b.r, a.g - b.g, a.b - b.b, a.a - b.a);
	/// <summary>
	/// Exact float comparison here; Unity compares colors as Vector4 values, within a small
	/// tolerance.
	/// </summary>
	public static bool operator ==(Color a, Color b) => a.r == b.r && a.g == b.g && a.b == b.b && a.a == b.a;
	public static bool operator !=(Color a, Color b) => !(a == b);
	public static Color Lerp(Color a, Color b, float t) => a + (b - a) * Mathf.Clamp01(t);
	public override bool Equals(object o) => o is Color && this == (Color)o;
	public override int GetHashCode() => r.GetHashCode() ^ g.GetHashCode() << 2 ^ b.GetHashCode() >> 2 ^ a.GetHashCode() >> 1;
	public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
}

public struct Color32
{
	public byte r, g, b, a;
	public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	static byte B(float f) => (byte)Math.Round(Mathf.Clamp01(f) * 255f);
	public static implicit operator Color32(Color c) => new(B(c.r), B(c.g), B(c.b), B(c.a));
}

public struct Rect
{
	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	public float x { get; set; }
	public float y { get; set; }
	public float width { get; set; }
	public float height { get; set; }
}

public static class Mathf
{
	public const float PI = (float)Math.PI;
	public static float Sin(float f) => (float)Math.Sin(f);
	public static float Cos(float f) => (float)Math.Cos(f);
	public static float Abs(float f) => Math.Abs(f);
	public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
	public static float Clamp01(float v) => Clamp(v, 0f, 1f);
	public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
}

public static class Random
{
	static System.Random rng = new System.Random();
	/// <summary>
	/// A seed here gives the sequence of System.Random, so the same seed yields other numbers than
	/// in Unity.
	/// </summary>
	public static void InitState(int seed) => rng = new System.Random(seed);
	public static int Range(int min, int max) => max > min ? rng.Next(min, max) : min;
	/// <summary>
	/// NextDouble stays below 1, so max itself is never returned here; Unity's float Range can
	/// return max.
	/// </summary>
	public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
}

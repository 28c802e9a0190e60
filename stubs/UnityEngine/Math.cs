// Stand-in for Unity's engine, not Unity itself: vectors, quaternions, matrices and random numbers,
// with the math done by System.Numerics.
using System;
using System.Globalization;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		/// <summary>
		/// Here and in the other ToString methods every digit is printed with the invariant
		/// culture, unlike Unity, which rounds each component to a fixed number of decimals.
		/// </summary>
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0}, {1})", x, y);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => default;
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
		public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
		public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", x, y, z);
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public static Quaternion identity => new Quaternion { w = 1 };
		public static Quaternion Euler(float x, float y, float z) => N.Quaternion.CreateFromYawPitchRoll(y * Rad, x * Rad, z * Rad);
		public static Quaternion operator *(Quaternion a, Quaternion b) => (N.Quaternion)a * (N.Quaternion)b;
		public static Vector3 operator *(Quaternion q, Vector3 v) => N.Vector3.Transform(v, q);
		public static implicit operator N.Quaternion(Quaternion q) => new N.Quaternion(q.x, q.y, q.z, q.w);
		public static implicit operator Quaternion(N.Quaternion q) => new Quaternion { x = q.X, y = q.Y, z = q.Z, w = q.W };
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2}, {3})", x, y, z, w);
		const float Rad = MathF.PI / 180;
	}

	/// <summary>Unity multiplies column vectors; m holds the same transform for System.Numerics' row vectors.</summary>
	public struct Matrix4x4
	{
		N.Matrix4x4 m;

		public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b) => new Matrix4x4 { m = b.m * a.m };
		public Vector3 MultiplyPoint(Vector3 point) => N.Vector3.Transform(point, m);
		public override string ToString() => m.ToString();

		internal Matrix4x4 inverse
		{
			get
			{
				N.Matrix4x4.Invert(m, out N.Matrix4x4 inverted);
				return new Matrix4x4 { m = inverted };
			}
		}

		internal static Matrix4x4 TRS(Vector3 t, Quaternion r, Vector3 s) =>
			new Matrix4x4 { m = N.Matrix4x4.CreateScale(s) * N.Matrix4x4.CreateFromQuaternion(r) * N.Matrix4x4.CreateTranslation(t) };
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) => min < max ? random.Next(min, max) : min;
		/// <summary>
		/// NextDouble stays below 1, so max itself is never returned here, unlike Unity, whose
		/// float Range can return max.
		/// </summary>
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}
}

// Stand-in for the Unity engine: the value types that the game's scripts use.
using System;

namespace UnityEngine {
	public struct Rect {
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
			return FormattableString.Invariant ($"({x}, {y}, {width}, {height})");
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	/// <summary>
	/// Only scale matrices are made, so the scale is all it keeps.
	/// </summary>
	public struct Matrix4x4 {
		public Vector3 scale;

		public static Matrix4x4 Scale (Vector3 vector)
		{
			return new Matrix4x4 { scale = vector };
		}
	}
}

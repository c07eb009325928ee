// Stand-in for the Unity engine's maths types; System.Numerics does the work.
using N = System.Numerics;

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
		public static Vector2 operator - (Vector2 a, Vector2 b) => new Vector2 (a.x - b.x, a.y - b.y);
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
		public static Vector3 zero => new Vector3 (0, 0, 0);
		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 forward => new Vector3 (0, 0, 1);

		public float magnitude => ((N.Vector3)this).Length ();
		public static float Dot (Vector3 a, Vector3 b) => N.Vector3.Dot (a, b);
		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;

		public static Vector3 operator + (Vector3 a, Vector3 b) => (N.Vector3)a + (N.Vector3)b;
		public static Vector3 operator - (Vector3 a, Vector3 b) => (N.Vector3)a - (N.Vector3)b;
		public static Vector3 operator * (Vector3 a, float d) => (N.Vector3)a * d;
		// Equal within a hair, as the engine compares positions.
		public static bool operator == (Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
		public static bool operator != (Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals (object other) => other is Vector3 v && this == v;
		public override int GetHashCode () => ((N.Vector3)this).GetHashCode ();
		public override string ToString () => $"({x:0.00}, {y:0.00}, {z:0.00})";

		public static implicit operator N.Vector3 (Vector3 v) => new N.Vector3 (v.x, v.y, v.z);
		public static implicit operator Vector3 (N.Vector3 v) => new Vector3 (v.X, v.Y, v.Z);
	}

	public struct Quaternion
	{
		N.Quaternion q;
		Quaternion (N.Quaternion q) => this.q = q;

		public static Quaternion identity => new Quaternion (N.Quaternion.Identity);
		// Degrees, applied z, then x, then y.
		public static Quaternion Euler (float x, float y, float z) =>
			new Quaternion (N.Quaternion.CreateFromYawPitchRoll (y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));
		public static Quaternion Inverse (Quaternion r) => new Quaternion (N.Quaternion.Inverse (r.q));
		public static Quaternion LookRotation (Vector3 forward, Vector3 upwards)
		{
			N.Vector3 f = N.Vector3.Normalize (forward);
			// A zero forward, or one parallel to upwards, gives NaN here, whereas Unity returns
			// the identity rotation.
			N.Vector3 right = N.Vector3.Normalize (N.Vector3.Cross (upwards, f));
			N.Vector3 up = N.Vector3.Cross (f, right);
			N.Matrix4x4 m = new N.Matrix4x4 (right.X, right.Y, right.Z, 0, up.X, up.Y, up.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1);
			return new Quaternion (N.Quaternion.CreateFromRotationMatrix (m));
		}
		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (a.q * b.q);
		public static Vector3 operator * (Quaternion r, Vector3 v) => N.Vector3.Transform (v, r.q);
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
	}

	public struct Color
	{
		public float r, g, b, a;
		public static Color white => new Color { r = 1, g = 1, b = 1, a = 1 };
	}

	public static class Mathf
	{
		public const float Deg2Rad = MathF.PI / 180, Rad2Deg = 180 / MathF.PI;
		public static float Round (float f) => MathF.Round (f);
		public static float Min (float a, float b) => MathF.Min (a, b);
		public static float Clamp (float value, float min, float max) => Math.Clamp (value, min, max);
		public static float Atan2 (float y, float x) => MathF.Atan2 (y, x);
		// The shortest signed turn from one angle to another, in degrees.
		public static float DeltaAngle (float current, float target) => (target - current + 540) % 360 - 180;
	}
}

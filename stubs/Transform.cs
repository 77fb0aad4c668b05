// Stand-in for Unity's Transform and its vector math (UnityEngine): a parent-child hierarchy with
// position, rotation as Euler angles (Unity's Z, then X, then Y order) and scale.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Transform : Component
	{
		internal Transform parentT;
		internal List<Transform> children = new List<Transform>();
		internal Vector3 localEuler;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>Moving an object under another takes it from the scene's roots, or back to them.</summary>
		public Transform parent
		{
			get { return parentT; }
			// Unlike Unity, whose parent setter by default keeps the world position, rotation and
			// scale, this stub keeps the local values, so the object moves in the world when its
			// parent changes.
			set
			{
				if (parentT != null) parentT.children.Remove(this);
				else Host.roots.Remove(gameObject);
				parentT = value;
				if (value != null) value.children.Add(this);
				else Host.roots.Add(gameObject);
			}
		}

		public Vector3 position
		{
			get { return parentT == null ? localPosition : parentT.TransformPoint(localPosition); }
			set { localPosition = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}

		public Vector3 eulerAngles
		{
			get { return Euler(Rotation()); }
			set { localEuler = parentT == null ? value : Euler(Mul(Transpose(parentT.Rotation()), Matrix(value))); }
		}

		public Vector3 forward { get { return Apply(Rotation(), new Vector3(0, 0, 1)); } }

		/// <summary>
		/// Looks only at direct children and matches the whole name, where Unity's Find also takes
		/// a path of names split by slashes.
		/// </summary>
		public Transform FindChild(string name)
		{
			foreach (Transform child in children)
			{
				if (child.gameObject.name == name) return child;
			}
			return null;
		}

		/// <summary>Turns the object about its own axes.</summary>
		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localEuler = Euler(Mul(Matrix(localEuler), Matrix(new Vector3(xAngle, yAngle, zAngle))));
		}

		/// <summary>Moves the object along its own axes.</summary>
		public void Translate(Vector3 translation)
		{
			position += Apply(Rotation(), translation);
		}

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			double flat = Math.Sqrt(d.x * d.x + d.z * d.z);
			eulerAngles = new Vector3((float)(-Math.Atan2(d.y, flat) * Mathf.Rad2Deg), (float)(Math.Atan2(d.x, d.z) * Mathf.Rad2Deg), 0);
		}

		internal Vector3 TransformPoint(Vector3 p)
		{
			Vector3 v = localPosition + Apply(Matrix(localEuler), new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z));
			return parentT == null ? v : parentT.TransformPoint(v);
		}

		internal Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = Apply(Transpose(Matrix(localEuler)), (parentT == null ? p : parentT.InverseTransformPoint(p)) - localPosition);
			return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
		}

		float[] Rotation()
		{
			return parentT == null ? Matrix(localEuler) : Mul(parentT.Rotation(), Matrix(localEuler));
		}

		static float[] Matrix(Vector3 e)
		{
			double x = e.x / Mathf.Rad2Deg, y = e.y / Mathf.Rad2Deg, z = e.z / Mathf.Rad2Deg;
			float cx = (float)Math.Cos(x), sx = (float)Math.Sin(x), cy = (float)Math.Cos(y), sy = (float)Math.Sin(y), cz = (float)Math.Cos(z), sz = (float)Math.Sin(z);
			return new float[] {
				cy * cz + sy * sx * sz, -cy * sz + sy * sx * cz, sy * cx,
				cx * sz, cx * cz, -sx,
				-sy * cz + cy * sx * sz, sy * sz + cy * sx * cz, cy * cx };
		}

		static float[] Mul(float[] a, float[] b)
		{
			float[] m = new float[9];
			for (int r = 0; r < 3; r++)
				for (int c = 0; c < 3; c++)
					m[r * 3 + c] = a[r * 3] * b[c] + a[r * 3 + 1] * b[3 + c] + a[r * 3 + 2] * b[6 + c];
			return m;
		}

		static float[] Transpose(float[] a)
		{
			return new float[] { a[0], a[3], a[6], a[1], a[4], a[7], a[2], a[5], a[8] };
		}

		static Vector3 Apply(float[] m, Vector3 v)
		{
			return new Vector3(m[0] * v.x + m[1] * v.y + m[2] * v.z, m[3] * v.x + m[4] * v.y + m[5] * v.z, m[6] * v.x + m[7] * v.y + m[8] * v.z);
		}

		static Vector3 Euler(float[] m)
		{
			double x = Math.Asin(Math.Max(-1, Math.Min(1, -m[5])));
			return new Vector3(Degrees(x), Degrees(Math.Atan2(m[2], m[8])), Degrees(Math.Atan2(m[3], m[4])));
		}

		static float Degrees(double radians)
		{
			// Angles come out rounded to four decimal places, where Unity's eulerAngles does no
			// such rounding.
			float d = (float)Math.Round(radians * Mathf.Rad2Deg, 4) % 360;
			return d < 0 ? d + 360 : d;
		}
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

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public override string ToString()
		{
			return "(" + x.ToString("0.0") + ", " + y.ToString("0.0") + ", " + z.ToString("0.0") + ")";
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		/// <summary>The unsigned angle between two directions, in degrees.</summary>
		public static float Angle(Vector2 from, Vector2 to)
		{
			double lengths = Math.Sqrt((from.x * from.x + from.y * from.y) * (to.x * to.x + to.y * to.y));
			if (lengths == 0) return 0;
			return (float)(Math.Acos(Math.Max(-1, Math.Min(1, (from.x * to.x + from.y * to.y) / lengths))) * Mathf.Rad2Deg);
		}
	}

	public static class Mathf
	{
		public const float Rad2Deg = (float)(180 / Math.PI);

		public static float Abs(float f)
		{
			return Math.Abs(f);
		}

		/// <summary>Turns current toward target by at most maxDelta degrees, the short way round.</summary>
		public static float MoveTowardsAngle(float current, float target, float maxDelta)
		{
			float delta = ((target - current) % 360 + 540) % 360 - 180;
			// Within maxDelta this stub gives current plus the short difference, which can differ
			// from target by a multiple of 360, where Unity gives target itself.
			if (Math.Abs(delta) <= maxDelta) return current + delta;
			return current + Math.Sign(delta) * maxDelta;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color green { get { return new Color(0, 1, 0, 1); } }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
	}
}

// Stand-in for the Unity engine, which is not to be had: vectors, rotations, colours, rects and the
// maths helpers, kept plain. Only what the scripts, example/ and tests call.
using System;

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

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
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

		public static Vector3 zero
		{
			get { return new Vector3(0, 0, 0); }
		}

		public static Vector3 forward
		{
			get { return new Vector3(0, 0, 1); }
		}

		public float magnitude
		{
			get { return (float)Math.Sqrt(Dot(this, this)); }
		}

		public Vector3 normalized
		{
			// Unity returns a zero vector when the magnitude is too small to divide by; this stub
			// divides anyway, so a zero vector gives NaN components.
			get { return this / magnitude; }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator -(Vector3 a)
		{
			return new Vector3(-a.x, -a.y, -a.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 operator /(Vector3 a, float d)
		{
			return new Vector3(a.x / d, a.y / d, a.z / d);
		}

		public static float Dot(Vector3 a, Vector3 b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		/// <summary>
		/// One frame of a critically damped spring from current toward target that settles in
		/// about smoothTime; velocity carries over between frames.
		/// </summary>
		public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
		{
			// Unity clamps smoothTime to a small minimum, limits the speed and snaps to the target
			// if a step would pass it; this stub does none of these, so a smoothTime of 0 divides
			// by zero and a large deltaTime can overshoot.
			var omega = 2 / smoothTime;
			var step = omega * Time.deltaTime;
			var decay = 1 / (1 + step + 0.48f * step * step + 0.235f * step * step * step);
			var change = current - target;
			var push = (currentVelocity + change * omega) * Time.deltaTime;
			currentVelocity = (currentVelocity - push * omega) * decay;
			return target + (change + push) * decay;
		}

		public override string ToString()
		{
			return "(" + x.ToString("0.0") + ", " + y.ToString("0.0") + ", " + z.ToString("0.0") + ")";
		}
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

		public static Quaternion identity
		{
			get { return new Quaternion(0, 0, 0, 1); }
		}

		static Quaternion AngleAxis(float degrees, Vector3 axis)
		{
			var half = degrees * Math.PI / 360;
			var sin = (float)Math.Sin(half);
			return new Quaternion(axis.x * sin, axis.y * sin, axis.z * sin, (float)Math.Cos(half));
		}

		/// <summary>
		/// Rotates by z degrees about the forward axis, then x about the right axis, then y about
		/// the up axis.
		/// </summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			return AngleAxis(y, new Vector3(0, 1, 0)) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, Vector3.forward);
		}

		/// <summary>
		/// The angles that Euler turns back into this rotation, each in 0..360.
		/// </summary>
		public Vector3 eulerAngles
		{
			get
			{
				var sinX = Math.Max(-1, Math.Min(1, 2 * (w * x - y * z)));
				var angleX = Math.Asin(sinX);
				var angleY = Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				var angleZ = Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3(Degrees(angleX), Degrees(angleY), Degrees(angleZ));
			}
		}

		static float Degrees(double radians)
		{
			return (float)((radians * 180 / Math.PI + 360) % 360);
		}

		public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection)
		{
			var from = fromDirection.normalized;
			var to = toDirection.normalized;
			var dot = Vector3.Dot(from, to);
			if (dot < -0.999999f)
			{
				var axis = Vector3.Cross(from, Math.Abs(from.x) < 0.9f ? new Vector3(1, 0, 0) : new Vector3(0, 1, 0)).normalized;
				return new Quaternion(axis.x, axis.y, axis.z, 0);
			}
			var cross = Vector3.Cross(from, to);
			var turn = new Quaternion(cross.x, cross.y, cross.z, 1 + dot);
			var length = (float)Math.Sqrt(turn.x * turn.x + turn.y * turn.y + turn.z * turn.z + turn.w * turn.w);
			return new Quaternion(turn.x / length, turn.y / length, turn.z / length, turn.w / length);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x, a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			var axis = new Vector3(rotation.x, rotation.y, rotation.z);
			var twist = Vector3.Cross(axis, point) * 2;
			return point + twist * rotation.w + Vector3.Cross(axis, twist);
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

		public static Color green
		{
			get { return new Color(0, 1, 0, 1); }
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

		public bool Contains(Vector3 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public static class Mathf
	{
		public static int RoundToInt(float f)
		{
			return (int)Math.Round(f);
		}
	}

	public static class Random
	{
		static System.Random source = new System.Random();

		/// <summary>
		/// A float from min to max, both included.
		/// </summary>
		public static float Range(float min, float max)
		{
			// NextDouble is always below 1, so this stub never returns max itself, whereas Unity's
			// float Range can return max.
			return min + (float)source.NextDouble() * (max - min);
		}

		/// <summary>
		/// An int from min up to, not including, max.
		/// </summary>
		public static int Range(int min, int max)
		{
			return source.Next(min, max);
		}
	}
}

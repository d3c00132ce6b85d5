// Stand-in for the Unity engine, not Unity itself: the maths types that src/ calls.
using System;

namespace UnityEngine {

	public enum Space { World, Self }

	public enum KeyCode { Escape }

	public enum WrapMode { Default, Loop }

	public struct Vector2 {

		public float x;
		public float y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public override string ToString () {
			return string.Format("({0:F2}, {1:F2})", x, y);
		}
	}

	public struct Vector3 {

		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		/// <summary>
		/// Any index other than 0 or 1 gives z here, whereas Unity throws IndexOutOfRangeException.
		/// </summary>
		public float this[int index] { get { return index == 0 ? x : index == 1 ? y : z; } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public override string ToString () {
			return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion {

		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion AngleAxis (float angle, Vector3 axis) {
			float half = angle * Mathf.Deg2Rad / 2;
			float scale = MathF.Sin(half) / MathF.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
			return new Quaternion(axis.x * scale, axis.y * scale, axis.z * scale, MathF.Cos(half));
		}

		/// <summary>Turns about z, then x, then y, as Unity does.</summary>
		public static Quaternion Euler (float x, float y, float z) {
			return AngleAxis(y, Vector3.up) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, Vector3.forward);
		}

		public static Quaternion Inverse (Quaternion rotation) {
			return new Quaternion(-rotation.x, -rotation.y, -rotation.z, rotation.w);
		}

		public static float Dot (Quaternion a, Quaternion b) {
			return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion rotation, Vector3 point) {
			Quaternion turned = rotation * new Quaternion(point.x, point.y, point.z, 0) * Inverse(rotation);
			return new Vector3(turned.x, turned.y, turned.z);
		}
	}

	public struct Rect {

		public float x;
		public float y;
		public float width;
		public float height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	/// <summary>Kept as its translation, rotation and scale, which is all that TRS makes.</summary>
	public struct Matrix4x4 {

		private Vector3 position;
		private Quaternion rotation;
		private Vector3 scale;

		public static Matrix4x4 identity { get { return TRS(Vector3.zero, Quaternion.identity, Vector3.one); } }

		public static Matrix4x4 TRS (Vector3 pos, Quaternion q, Vector3 s) {
			return new Matrix4x4 { position = pos, rotation = q, scale = s };
		}

		internal Vector3 InversePoint (Vector3 point) {
			Vector3 local = Quaternion.Inverse(rotation) * (point - position);
			return new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
		}
	}

	public static class Mathf {

		public const float Deg2Rad = MathF.PI / 180;

		public static float Abs (float f) { return Math.Abs(f); }
		public static float Max (float a, float b) { return Math.Max(a, b); }
		/// <summary>
		/// Math.Clamp throws ArgumentException when min exceeds max; Unity's Mathf.Clamp does not
		/// throw.
		/// </summary>
		public static float Clamp (float value, float min, float max) { return Math.Clamp(value, min, max); }
		public static float Clamp01 (float value) { return Clamp(value, 0, 1); }
		public static int FloorToInt (float f) { return (int)MathF.Floor(f); }
		public static float Sin (float f) { return MathF.Sin(f); }
		public static float Cos (float f) { return MathF.Cos(f); }
	}

	public struct Keyframe {

		public float time;
		public float value;

		public Keyframe (float time, float value) {
			this.time = time;
			this.value = value;
		}
	}

	/// <summary>Straight lines between keys, held past the ends unless postWrapMode loops.</summary>
	public class AnimationCurve {

		private readonly Keyframe[] keys;

		public WrapMode postWrapMode { get; set; }

		public AnimationCurve (params Keyframe[] keys) {
			this.keys = keys;
		}

		public float Evaluate (float time) {
			Keyframe first = keys[0];
			Keyframe last = keys[keys.Length - 1];
			if (postWrapMode == WrapMode.Loop && time > last.time && last.time > first.time) {
				time = first.time + (time - first.time) % (last.time - first.time);
			}
			for (int i = 1; i < keys.Length; i++) {
				if (time < keys[i].time) {
					float along = Mathf.Clamp01((time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time));
					return keys[i - 1].value + (keys[i].value - keys[i - 1].value) * along;
				}
			}
			return last.value;
		}
	}
}

// Stand-in for the Unity engine: only the members that src/ calls; rotations use System.Numerics.
using System;
using System.Collections.Generic;
using N = System.Numerics;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		internal Vector3 (N.Vector3 v) : this(v.X, v.Y, v.Z) { }
		internal N.Vector3 n { get { return new N.Vector3(x, y, z); } }
		public static readonly Vector3 zero = new Vector3(0, 0, 0), up = new Vector3(0, 1, 0);
	}

	public struct Quaternion {
		internal N.Quaternion q;

		// Applies z first, then x, then y.
		internal static N.Quaternion Euler (Vector3 e) {
			return N.Quaternion.CreateFromYawPitchRoll(e.y * MathF.PI / 180, e.x * MathF.PI / 180, e.z * MathF.PI / 180);
		}

		// Euler's inverse, each angle in [0, 360).
		public Vector3 eulerAngles {
			get {
				return new Vector3(Degrees(Math.Asin(Math.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1, 1))),
					Degrees(Math.Atan2(2 * (q.X * q.Z + q.W * q.Y), 1 - 2 * (q.X * q.X + q.Y * q.Y))),
					Degrees(Math.Atan2(2 * (q.X * q.Y + q.W * q.Z), 1 - 2 * (q.X * q.X + q.Z * q.Z))));
			}
		}

		static float Degrees (double radians) {
			return (float)((radians * 180 / Math.PI + 360) % 360);
		}
	}

	public enum Space { Self }

	public class Transform {
		public Vector3 position, localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = new Quaternion { q = N.Quaternion.Identity };
		public Vector3 localEulerAngles { set { rotation.q = Quaternion.Euler(value); } }
		public Vector3 right { get { return new Vector3(N.Vector3.Transform(N.Vector3.UnitX, rotation.q)); } }

		public void Rotate (float xAngle, float yAngle, float zAngle, Space relativeTo) {
			rotation.q *= Quaternion.Euler(new Vector3(xAngle, yAngle, zAngle));
		}

		public void RotateAround (Vector3 point, Vector3 axis, float angle) {
			N.Quaternion turn = N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis.n), angle * MathF.PI / 180);
			position = new Vector3(point.n + N.Vector3.Transform(position.n - point.n, turn));
			rotation.q = turn * rotation.q;
		}
	}

	public class MonoBehaviour {
		public Transform transform = new Transform();
	}

	public enum PrimitiveType { Cube }

	public class GameObject {
		public static List<GameObject> scene = new List<GameObject>();
		public Transform transform = new Transform();

		public static GameObject CreatePrimitive (PrimitiveType type) {
			scene.Add(new GameObject());
			return scene[scene.Count - 1];
		}
	}

	public static class Input {
		public static bool buttonDown, buttonUp;
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		/// <summary>
		/// Both button checks ignore the button number and return the driver's flag, whereas Unity
		/// reports each mouse button separately.
		/// </summary>
		public static bool GetMouseButtonDown (int button) { return buttonDown; }
		public static bool GetMouseButtonUp (int button) { return buttonUp; }
		public static float GetAxis (string axisName) { return axes[axisName]; }
	}

	public struct Rect {
		public Rect (float x, float y, float width, float height) { }
	}

	public static class GUI {
		/// <summary>
		/// This stub prints the text as a console line instead of drawing it on screen as Unity
		/// does.
		/// </summary>
		public static void Label (Rect position, string text) { Console.WriteLine(text); }
	}
}

// Stand-in for the Unity engine, which is not rebuilt here: only the members that the scripts and
// the example call, plus the state that a host sets. No physics and no drawing.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		// The copies that Instantiate made, for the host to see.
		public static readonly List<GameObject> instantiated = new List<GameObject> ();

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			var copy = new GameObject { position = position };
			foreach (var c in original.components) {
				var clone = (Component)c.MemberwiseClone ();
				clone.gameObject = copy;
				copy.components.Add (clone);
			}
			instantiated.Add (copy);
			return copy;
		}

		public static implicit operator bool (Object o) { return o is not null; }
	}

	public class GameObject : Object
	{
		public Vector3 position;
		internal readonly List<Component> components = new List<Component> ();

		public T AddComponent<T> () where T : Component, new ()
		{
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (var c in components)
				if (c is T t) return t;
			return null;
		}

		// Calls the named method, private ones included, on each component that has it.
		public void SendMessage (string methodName, object value = null)
		{
			foreach (var c in components) {
				var m = c.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null) m.Invoke (c, m.GetParameters ().Length == 0 ? null : new [] { value });
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	}

	public class MonoBehaviour : Component { }
	public class Collider : Component { }
	public class AudioSource : Component { }

	public class WheelCollider : Collider
	{
		public WheelHit groundHit;

		public bool GetGroundHit (out WheelHit hit) { hit = groundHit; return true; }
	}

	public class ParticleEmitter : Component
	{
		public float minEmission, maxEmission, emitterVelocityScale, maxSize;
		public bool emit;
	}

	public class GUITexture : Component
	{
		public Color color = new Color { a = 0.5f };
		// The button's rectangle on the screen, in pixels from the bottom left.
		public Rect pixelInset;

		public bool HitTest (Vector2 screenPosition) { return pixelInset.Contains (screenPosition); }
	}

	public struct Color { public float a; }

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3 (); } }
		public float magnitude { get { return MathF.Sqrt (x * x + y * y + z * z); } }
	}

	// Only the identity rotation is ever used.
	public struct Quaternion { public static Quaternion identity { get { return new Quaternion (); } } }

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains (Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
	}

	public struct Matrix4x4
	{
		// The x and y scale and translation: with the identity rotation, what the GUI maps through.
		public float m00, m11, m03, m13;

		public static Matrix4x4 identity { get { return TRS (Vector3.zero, Quaternion.identity, new Vector3 (1, 1, 1)); } }
		public static Matrix4x4 TRS (Vector3 pos, Quaternion q, Vector3 s)
		{
			return new Matrix4x4 { m00 = s.x, m11 = s.y, m03 = pos.x, m13 = pos.y };
		}
	}

	public static class Mathf
	{
		public const float Epsilon = float.Epsilon;

		public static float Abs (float f) { return Math.Abs (f); }
		public static float Clamp (float value, float min, float max) { return Math.Clamp (value, min, max); }
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public static class Input
	{
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		public static readonly List<Touch> touches = new List<Touch> ();
		public static Vector3 acceleration;

		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch (int index) { return touches[index]; }
		public static float GetAxisRaw (string axisName) { return axes.GetValueOrDefault (axisName); }
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform;

		// No browser runs here: the address is printed.
		public static void OpenURL (string url) { Console.WriteLine ("open " + url); }
	}

	public static class Screen { public static int width, height; }

	public class GUIStyle { }
	public class GUISkin { }

	public static class GUI
	{
		public static GUISkin skin;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		// The frame's click, in screen pixels from the top left.
		public static Vector2? click;

		public static void Box (Rect position, string text, GUIStyle style) { }

		public static bool Button (Rect position, string text, GUIStyle style)
		{
			return click is Vector2 c && position.Contains (new Vector2 ((c.x - matrix.m03) / matrix.m00, (c.y - matrix.m13) / matrix.m11));
		}
	}

	public class Collision
	{
		public ContactPoint[] contacts;
		public Vector3 relativeVelocity;
	}

	public struct ContactPoint
	{
		public Vector3 point;
		public Collider thisCollider, otherCollider;
	}

	public struct WheelHit { public float forwardSlip, sidewaysSlip; }
	public struct RaycastHit { }
}

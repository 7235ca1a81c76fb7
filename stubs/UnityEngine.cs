// Stand-in for the Unity engine (4.x API): no renderer, physics, sound output or devices; only the
// members that src/ calls, and a frame loop (Player) that does the player's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
	public enum KeyCode { A, F, Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Screen { public static int width, height; }
	public static class Time { public static float deltaTime, time; }
	public static class Application
	{
		public static bool hasQuit;
		public static void Quit() { hasQuit = true; }
	}

	// Set by the host for one frame; tap is in GUI coordinates (top-left origin).
	public static class Input
	{
		public static List<KeyCode> keys = new List<KeyCode>();
		public static Touch[] touches = new Touch[0];
		public static Vector2? tap;
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
		/// <summary>
		/// Reads the same one-frame list as GetKeyDown, so it is true only in the frame a key was
		/// sent, whereas Unity's GetKey stays true while the key is held.
		/// </summary>
		public static bool GetKey(KeyCode key) => keys.Contains(key);
	}

	public static class Player
	{
		public static List<GameObject> objects = new List<GameObject>();
		static List<(MonoBehaviour b, IEnumerator e, float at)> coroutines = new List<(MonoBehaviour, IEnumerator, float)>();

		public static void Clear()
		{
			objects.Clear();
			coroutines.Clear();
			Time.time = 0;
			Application.hasQuit = false;
		}

		internal static void Step(MonoBehaviour b, IEnumerator e)
		{
			if (e.MoveNext())
				coroutines.Add((b, e, Time.time + ((e.Current as WaitForSeconds)?.seconds ?? Time.deltaTime)));
		}

		static void Each(Action<MonoBehaviour> act)
		{
			foreach (var g in objects.ToArray())
				foreach (var b in g.components.OfType<MonoBehaviour>().ToArray())
					if (g.activeInHierarchy) act(b);
		}

		// Runs one frame; mouse events (OnMouseUp and the like) come after Start, before Update.
		public static void Frame(Action mouseEvents = null)
		{
			Each(b => { if (!b.awoken) { b.awoken = true; b.Call("Awake"); } });
			Each(b => { if (!b.started) { b.started = true; b.Call("Start"); } });
			mouseEvents?.Invoke();
			Each(b => { if (b.started) b.Call("Update"); });
			foreach (var c in coroutines.ToArray())
			{
				if (Time.time < c.at) continue;
				coroutines.Remove(c);
				if (c.b.gameObject.activeInHierarchy) Step(c.b, c.e);
			}
			Each(b => { if (b.started) b.Call("OnGUI"); });
			Time.time += Time.deltaTime;
			Input.tap = null;
			Input.keys.Clear();
			Input.touches = new Touch[0];
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = MathF.PI / 180, Rad2Deg = 180 / MathF.PI;
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
	}

	public static class Random
	{
		public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static Vector2 operator -(Vector2 a) => new Vector2(-a.x, -a.y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 back => new Vector3(0, 0, -1);
		public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
		public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static float Distance(Vector3 a, Vector3 b) => N.Vector3.Distance(a, b);
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			N.Vector3 from = current, to = target;
			float distance = N.Vector3.Distance(from, to);
			return distance <= maxDistanceDelta ? to : from + (to - from) * (maxDistanceDelta / distance);
		}
		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public struct Quaternion
	{
		N.Quaternion q;
		Quaternion(N.Quaternion q) { this.q = q; }
		public static Quaternion identity => new Quaternion(N.Quaternion.Identity);
		public static Quaternion Euler(float x, float y, float z) => new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));
		public static Quaternion LookRotation(Vector3 forward) => LookRotation(forward, Vector3.up);
		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
		{
			N.Vector3 z = N.Vector3.Normalize(forward), x = N.Vector3.Normalize(N.Vector3.Cross(upwards, z)), y = N.Vector3.Cross(z, x);
			return new Quaternion(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1)));
		}
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion(N.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0, 1)));
		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);
		public static Vector3 operator *(Quaternion rotation, Vector3 point) => N.Vector3.Transform(point, rotation.q);
		public Vector3 eulerAngles => new Vector3(Degrees(MathF.Asin(Math.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1, 1))),
			Degrees(MathF.Atan2(2 * (q.W * q.Y + q.X * q.Z), 1 - 2 * (q.X * q.X + q.Y * q.Y))),
			Degrees(MathF.Atan2(2 * (q.W * q.Z + q.X * q.Y), 1 - 2 * (q.X * q.X + q.Z * q.Z))));
		static float Degrees(float radians) => (radians * Mathf.Rad2Deg + 360) % 360;
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public class GUIStyle { public static GUIStyle none = new GUIStyle(); }

	// Draws nothing: a button is pressed when it is the first of the frame to hold the tap.
	public static class GUI
	{
		public static bool Button(Rect position, Texture2D image, GUIStyle style) => Pressed(position);
		public static bool Button(Rect position, string text, GUIStyle style) => Pressed(position);
		public static bool Button(Rect position, string text) => Pressed(position);
		static bool Pressed(Rect position)
		{
			if (Input.tap is not Vector2 tap || !position.Contains(tap)) return false;
			Input.tap = null;
			return true;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WWW
	{
		static readonly HttpClient http = new HttpClient();
		public string text = "", error;
		/// <summary>
		/// The download finishes inside the constructor and blocks the frame, while Unity's WWW
		/// loads in the background; a failed request leaves text empty and puts the message in
		/// error.
		/// </summary>
		public WWW(string url)
		{
			try { text = http.GetStringAsync(url).GetAwaiter().GetResult(); }
			catch (Exception e) { error = e.Message; }
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory only and not cleared by Player.Clear, so values survive Scene.Build but
		/// not the process, whereas Unity saves them between runs.
		/// </summary>
		static Dictionary<string, string> values = new Dictionary<string, string>();
		public static void SetString(string key, string value) { values[key] = value; }
		public static string GetString(string key) => values.GetValueOrDefault(key, "");
	}

	public class Object
	{
		public virtual string name { get; set; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = original as GameObject ?? ((Component)original).gameObject;
			var copy = Copy(source, source.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return original is Component c ? copy.components[source.components.IndexOf(c)] : copy;
		}

		/// <summary>
		/// Components are copied shallowly with MemberwiseClone, so fields that point at other
		/// objects still point at the originals, where Unity redirects references inside the copied
		/// hierarchy. The copied awoken and started flags mean a clone of a started behaviour gets
		/// no Awake or Start. Child transforms also keep their default position rather than the
		/// source's.
		/// </summary>
		static GameObject Copy(GameObject source, string name)
		{
			var copy = new GameObject(name) { activeSelf = source.activeSelf };
			foreach (var c in source.components.Skip(1))
			{
				var k = (Component)c.MemberwiseClone();
				k.gameObject = copy;
				copy.components.Add(k);
			}
			foreach (var child in source.transform.children)
				Copy(child.gameObject, child.name).transform.SetParent(copy.transform);
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public bool activeSelf = true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Player.objects.Add(this);
		}

		public AudioSource audio => GetComponent<AudioSource>();
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) { activeSelf = value; }
		public void SetActiveRecursively(bool state)
		{
			activeSelf = state;
			foreach (var child in transform.children) child.gameObject.SetActiveRecursively(state);
		}
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public static GameObject Find(string name) => Player.objects.Find(g => g.name == name && g.activeInHierarchy);
		/// <summary>
		/// A method that no behaviour has is skipped silently, whereas Unity's SendMessage by
		/// default reports an error when nothing receives it.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach (var b in components.OfType<MonoBehaviour>().ToArray()) b.Call(methodName);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public AudioSource audio => gameObject.audio;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	// World position and rotation; a parent's move doesn't carry its children.
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }
		public Transform GetChild(int index) => children[index];
		public void SetParent(Transform parent)
		{
			this.parent?.children.Remove(this);
			this.parent = parent;
			parent?.children.Add(this);
		}
		public void Rotate(float xAngle, float yAngle, float zAngle) { rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
		public void LookAt(Vector3 worldPosition, Vector3 worldUp) { rotation = Quaternion.LookRotation(worldPosition - position, worldUp); }
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;
		public static void print(object message) { Console.WriteLine(message); }
		public void StartCoroutine(IEnumerator routine) { Player.Step(this, routine); }
		internal void Call(string method)
		{
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	// A plain perspective camera looking down its forward axis.
	public class Camera : Component
	{
		public float fieldOfView = 60;
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float height = MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2) * position.z, width = height * Screen.width / Screen.height;
			return transform.position + transform.rotation * new Vector3((position.x / Screen.width * 2 - 1) * width, (position.y / Screen.height * 2 - 1) * height, position.z);
		}
	}

	public class AudioSource : Component
	{
		public float volume = 1;
		public bool isPlaying;
		/// <summary>
		/// isPlaying is never cleared, so a sound counts as playing from its first Play onward; in
		/// Unity it turns false when the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
	}

	public class Animator : Component
	{
		public Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) => bools.GetValueOrDefault(name);
	}

	public class TextMesh : Component { public string text = ""; }
	public class Texture2D : Object { public Texture2D(int width, int height) { } }
}

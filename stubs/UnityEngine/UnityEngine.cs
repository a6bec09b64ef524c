// A plain stand-in for the Unity engine: only what the game's scripts call, and the player's frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x, y, 0) {}
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		internal float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }
	}

	public class Object {
		public string name;
		/// <summary>
		/// Destroy removes a GameObject from the scene at once and ignores components, unlike
		/// Unity, which destroys either one after the current frame's updates.
		/// </summary>
		public static void Destroy(Object obj) { GameObject.scene.Remove(obj as GameObject); }
	}

	public class GameObject : Object {
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public bool activeSelf { get; private set; }
		public GameObject(string name) { this.name = name; activeSelf = true; transform = AddComponent<Transform>(); scene.Add(this); }
		public void SetActive(bool value) { activeSelf = value; }
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public T AddComponent<T>() where T : Component, new() { var c = new T(); c.gameObject = this; components.Add(c); return c; }
		public static GameObject Find(string name) { return scene.FirstOrDefault(g => g.activeSelf && g.name == name); }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component {
		public Vector3 position, localScale = new Vector3(1, 1, 1);
		/// <summary>
		/// Parent is a plain field here, so a child keeps its own world position, unlike Unity,
		/// where it follows its parent.
		/// </summary>
		public Transform parent;
	}

	public class Behaviour : Component {}
	public class MonoBehaviour : Behaviour {}
	public class Collider : Component {}

	public static class Time { public static float deltaTime { get; internal set; } }
	public static class Input { public static bool GetMouseButtonDown(int button) { return button == Player.button; } }
	public static class Screen { public static int width = 800, height = 600; }
	public static class Debug { public static void LogError(object message) { Console.Error.WriteLine(message); } }

	public struct Ray { public Vector3 origin, direction; }
	public struct RaycastHit { public Collider collider; }

	// Looks along +z: the screen's centre is straight ahead.
	public class Camera : Behaviour {
		public static Camera main;
		public Ray ScreenPointToRay(Vector3 p) {
			float x = (p.x - Screen.width / 2f) / Screen.height, y = (p.y - Screen.height / 2f) / Screen.height, l = (float)Math.Sqrt(x * x + y * y + 1);
			return new Ray { origin = transform.position, direction = new Vector3(x / l, y / l, 1 / l) };
		}
	}

	public static class Physics {
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) {
			hit = new RaycastHit();
			foreach (var g in GameObject.scene) {
				var c = g.GetComponent<Collider>();
				if (c == null || !g.activeSelf) continue;
				float near = 0, far = maxDistance;
				var t = g.transform;
				for (int i = 0; i < 3; i++) {
					// Each collider is a box of the object's localScale around its position,
					// unlike Unity, where the collider's own shape counts.
					float a = (t.position[i] - t.localScale[i] / 2 - ray.origin[i]) / ray.direction[i];
					float b = (t.position[i] + t.localScale[i] / 2 - ray.origin[i]) / ray.direction[i];
					near = Math.Max(near, Math.Min(a, b));
					far = Math.Min(far, Math.Max(a, b));
				}
				if (near <= far) { hit.collider = c; maxDistance = near; }
			}
			return hit.collider != null;
		}
	}

	// Unity's player: a frame calls Start once on each script before its first Update, then Update on every script of every active object.
	public static class Player {
		internal static int button = -1;
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		public static void Frame(float deltaTime, int mouseButtonDown = -1) {
			Time.deltaTime = deltaTime;
			button = mouseButtonDown;
			var scripts = GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (var s in scripts)
				if (started.Add(s)) Call(s, "Start");
			foreach (var s in scripts)
				Call(s, "Update");
			button = -1;
		}
		static void Call(MonoBehaviour s, string method) {
			s.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(s, null);
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour { public string text; }
}

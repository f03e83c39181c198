// Stands in for the Unity engine: a plain stand-in with the members the scripts and the start use, and the frame loop the start runs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum KeyCode { UpArrow, DownArrow, Escape, Return }
	public enum TouchPhase { Began }

	public struct Touch { public TouchPhase phase; public Vector2 position; }
	public struct Resolution { public int width, height; }
	public struct Rect { public float x, y, width, height; public Rect(float x, float y, float w, float h) { this.x = x; this.y = y; width = w; height = h; } }
	public struct Color { public float r, g, b, a; public static Color clear = new Color(); }
	public struct Ray { public Vector3 origin; }
	public struct RaycastHit { public Transform transform; }

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		// Degrees, turned about z, then x, then y.
		public static Quaternion Euler(float x, float y, float z)
		{
			double r = Math.PI / 360;
			double sx = Math.Sin(x * r), cx = Math.Cos(x * r), sy = Math.Sin(y * r), cy = Math.Cos(y * r), sz = Math.Sin(z * r), cz = Math.Cos(z * r);
			return new Quaternion {
				x = (float)(cy * sx * cz + sy * cx * sz),
				y = (float)(sy * cx * cz - cy * sx * sz),
				z = (float)(cx * cy * sz - sx * sy * cz),
				w = (float)(cx * cy * cz + sx * sy * sz) };
		}
	}

	public static class Time
	{
		/// <summary>
		/// Fixed at one sixtieth of a second, unlike Unity, where it is the measured length of the
		/// last frame.
		/// </summary>
		public static readonly float deltaTime = 1f / 60;
	}

	public static class Random
	{
		static System.Random rng = new System.Random();
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
		public static int Range(int min, int max) { return rng.Next(min, max); }
	}

	public static class Input
	{
		public static HashSet<KeyCode> held = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
	}

	public static class Screen
	{
		public static bool fullScreen = true;
		public static int width = 1920, height = 1080;
		// The monitor's mode.
		public static Resolution currentResolution { get { return new Resolution { width = 1920, height = 1080 }; } }

		public static void SetResolution(int w, int h, bool full)
		{
			width = w;
			height = h;
			fullScreen = full;
			Console.WriteLine("screen: " + w + "x" + h + (full ? " fullscreen" : " windowed"));
		}
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public static class GUI
	{
		// Where a texture was drawn this frame, for the start to show.
		public static Rect? drawn;
		public static void DrawTexture(Rect place, Texture2D texture) { drawn = place; }
	}

	public static class AudioSource
	{
		/// <summary>
		/// Only prints the clip's name, where Unity plays the clip at that point.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 at) { Console.WriteLine("sound: " + clip.name); }
	}

	public static class Application
	{
		public static bool quit;
		public static void Quit() { quit = true; Console.WriteLine("quit"); }
	}

	public static class Physics
	{
		// The active collider whose box holds the ray's point.
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			// Only checks whether the ray's starting point lies in a collider's x-y box and takes
			// the first such collider in creation order, unlike Unity, which casts along the ray
			// and reports the nearest hit.
			Collider c = Engine.Colliders().FirstOrDefault(o => o.Holds(ray.origin, 0, 0));
			hit = new RaycastHit { transform = c == null ? null : c.transform };
			return c != null;
		}
	}

	public class Object
	{
		public string name;

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject g = Instantiate(original);
			g.transform.position = position;
			g.transform.rotation = rotation;
			return g;
		}

		// Clones the object with its children as a new root; references inside the original point at the clones.
		public static GameObject Instantiate(GameObject original)
		{
			List<GameObject> from = Engine.all.Where(g => g.Under(original)).ToList();
			var map = new Dictionary<object, object>();
			foreach (GameObject g in from)
			{
				GameObject c = new GameObject(g.name) { tag = g.tag, active = g.active };
				c.comps.Clear();
				map[g] = c;
				foreach (Component k in g.comps)
				{
					Component n = (Component)k.MemberwiseClone();
					n.gameObject = c;
					c.comps.Add(n);
					map[k] = n;
				}
				c.transform = (Transform)map[g.transform];
			}
			foreach (Component n in map.Values.OfType<Component>())
				foreach (FieldInfo f in n.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					object v = f.GetValue(n);
					if (v is Array a)
					{
						a = (Array)a.Clone();
						for (int i = 0; i < a.Length; i++)
							if (a.GetValue(i) != null && map.ContainsKey(a.GetValue(i)))
								a.SetValue(map[a.GetValue(i)], i);
						f.SetValue(n, a);
					}
					else if (v != null && map.ContainsKey(v))
						f.SetValue(n, map[v]);
				}
			GameObject root = (GameObject)map[original];
			root.transform.parent = null;
			root.name += "(Clone)";
			return root;
		}

		// The object and its children leave at the end of the frame.
		public static void Destroy(GameObject obj) { Engine.dead.Add(obj); }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> comps = new List<Component>();
		bool self = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.all.Add(this);
		}

		public bool active { get { return self; } set { self = value; } }
		public void SetActive(bool value) { self = value; }
		public bool activeInHierarchy { get { return self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		internal bool Under(GameObject top) { return this == top || (transform.parent != null && transform.parent.gameObject.Under(top)); }

		public T GetComponent<T>() { return comps.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			comps.Add(c);
			return c;
		}

		public static GameObject Find(string name) { return Engine.all.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }

		public void SendMessage(string message)
		{
			if (!Message(message))
				Console.WriteLine(message + ": no receiver on " + name);
		}

		// Calls the method of that name on each script of the object; false when none has it.
		internal bool Message(string message, params object[] args)
		{
			bool found = false;
			foreach (MonoBehaviour m in comps.OfType<MonoBehaviour>().ToList())
				found |= m.Call(message, args);
			return found;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		// World place; moving a parent leaves its children where they are.
		public Vector3 position;
		public Quaternion rotation = Quaternion.Euler(0, 0, 0);
		public Transform parent;
	}

	public class MonoBehaviour : Component
	{
		// Calls the script's method of that name, private ones too; false when it has none.
		internal bool Call(string message, params object[] args)
		{
			MethodInfo f = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			f?.Invoke(this, args);
			return f != null;
		}
	}

	public class Collider : Component
	{
		public Vector3 size;

		internal bool Holds(Vector3 p, float w, float h)
		{
			Vector3 o = transform.position;
			return Math.Abs(p.x - o.x) * 2 < size.x + w && Math.Abs(p.y - o.y) * 2 < size.y + h;
		}
	}

	public class Camera : Component
	{
		public static Camera main { get { return Engine.all.Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(); } }

		// An orthographic view 10 units high, centred on the camera.
		public Ray ScreenPointToRay(Vector3 p)
		{
			float k = 10f / Screen.height;
			return new Ray { origin = transform.position + new Vector3((p.x - Screen.width / 2f) * k, (p.y - Screen.height / 2f) * k, 0) };
		}
	}

	public class Canvas : Component
	{
		public Camera worldCamera;
	}

	public class SpriteRenderer : Component
	{
		public Color color;
	}

	public class Texture2D : Object { }
	public class AudioClip : Object { }

	// The host's part: the scene and its frames.
	public static class Engine
	{
		public static List<GameObject> all = new List<GameObject>();
		internal static List<GameObject> dead = new List<GameObject>();
		static HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>(), started = new HashSet<MonoBehaviour>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		// Drops every object left from before.
		public static void Load()
		{
			all.Clear();
			dead.Clear();
			awoken.Clear();
			started.Clear();
			touching.Clear();
		}

		static List<MonoBehaviour> Scripts() { return all.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<MonoBehaviour>()).ToList(); }
		internal static List<Collider> Colliders() { return all.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<Collider>()).ToList(); }

		static void Call(List<MonoBehaviour> scripts, string message, HashSet<MonoBehaviour> once = null)
		{
			foreach (MonoBehaviour m in scripts)
				if (m.gameObject.activeInHierarchy && (once == null || once.Add(m)))
					m.Call(message);
		}

		/// <summary>
		/// Triggers come after Update and OnGUI runs once, unlike Unity, where physics and its
		/// trigger messages come before Update and OnGUI may run several times a frame.
		/// </summary>
		public static void Frame()
		{
			GUI.drawn = null;
			Call(Scripts(), "Awake", awoken);
			Call(Scripts(), "Start", started);
			Call(Scripts(), "Update");
			Triggers();
			Call(Scripts(), "OnGUI");
			all.RemoveAll(g => dead.Any(d => g.Under(d)));
			dead.Clear();
			Input.up.Clear();
			Input.touches = new Touch[0];
		}

		static void Triggers()
		{
			touching.RemoveWhere(p => !all.Contains(p.Item1.gameObject) || !all.Contains(p.Item2.gameObject));
			List<Collider> live = Colliders();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
				{
					Collider a = live[i], b = live[j];
					// Any two overlapping active colliders get trigger messages, unlike Unity,
					// which also needs a trigger collider and a Rigidbody on one of them.
					if (a.Holds(b.transform.position, b.size.x, b.size.y))
						Send(a, b, touching.Add((a, b)) ? "OnTriggerEnter" : "OnTriggerStay");
					else if (touching.Remove((a, b)))
						Send(a, b, "OnTriggerExit");
				}
		}

		static void Send(Collider a, Collider b, string message)
		{
			a.gameObject.Message(message, b);
			b.gameObject.Message(message, a);
		}
	}
}

// Stand-in for the Unity engine: only what src/, the other stand-ins and the start call. It renders
// nothing and has no physics or input; the host delivers clicks and trigger contacts with
// SendMessage, and Engine runs the player's frame loop.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }

		// Copies a GameObject, or a Component's GameObject giving back the copy's component of its type.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Component component = original as Component;
			GameObject copy = Copy(component == null ? (GameObject)original : component.gameObject, null);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return component == null ? copy : copy.components.Find(c => c.GetType() == component.GetType());
		}

		// The copy carries the components (their field values), tag, active state and children; its
		// scripts start anew.
		static GameObject Copy(GameObject original, Transform parent) {
			GameObject copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
			copy.components.Clear();
			foreach (Component c in original.components) {
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			copy.transform.parent = parent;
			foreach (GameObject child in Engine.scene.FindAll(g => g.transform.parent == original.transform)) {
				Copy(child, copy.transform);
			}
			return copy;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public Transform transform { get { return GetComponent<Transform>(); } }

		// Started scripts hear of each change through OnEnable / OnDisable.
		public void SetActive(bool value) {
			if (value != activeSelf) {
				activeSelf = value;
				components.Where(Engine.started.Contains).ToList().ForEach(c => Engine.Call(c, value ? "OnEnable" : "OnDisable"));
			}
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		// Calls the method, private ones included, on each component that has it.
		public void SendMessage(string method, object value = null) {
			foreach (Component c in components.ToList()) {
				Engine.Call(c, method, value);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public bool CompareTag(string tag) { return gameObject.tag == tag; }
	}

	public class MonoBehaviour : Component {
		// Runs to the first yield now; each yield then waits one frame.
		public void StartCoroutine(IEnumerator routine) {
			if (routine.MoveNext()) {
				Engine.routines.Add(routine);
			}
		}
	}

	public class Transform : Component {
		public Transform parent;
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;

		// A child follows its parent: its position is the parent's plus its own offset.
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Transform FindChild(string name) {
			return Engine.scene.Find(g => g.transform.parent == this && g.name == name)?.transform;
		}
	}

	public class Collider : Component { }

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class Material {
		public Texture mainTexture;
	}

	public class Texture : Object { }

	public class Texture2D : Texture {
		public byte[] bytes;
	}

	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 zero;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return a + b * -1; }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		static System.Numerics.Quaternion ToNumerics(Quaternion q) { return new System.Numerics.Quaternion(q.x, q.y, q.z, q.w); }
		static Quaternion FromNumerics(System.Numerics.Quaternion q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }
		public static Quaternion operator *(Quaternion a, Quaternion b) { return FromNumerics(ToNumerics(a) * ToNumerics(b)); }

		// Degrees, turned about z, then x, then y.
		public static Quaternion Euler(Vector3 e) {
			const float d = System.MathF.PI / 180;
			return FromNumerics(System.Numerics.Quaternion.CreateFromYawPitchRoll(e.y * d, e.x * d, e.z * d));
		}

		public override string ToString() { return string.Format("({0:F3}, {1:F3}, {2:F3}, {3:F3})", x, y, z, w); }
	}

	public static class Random {
		static System.Random random = new System.Random();
		// max is excluded.
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Time {
		public static float time;
	}

	public static class Debug {
		public static void Log(object message) { System.Console.WriteLine(message); }
	}

	public static class Application {
		public static string openedURL;
		// No browser here: the address is recorded and printed.
		public static void OpenURL(string url) {
			openedURL = url;
			System.Console.WriteLine("OpenURL " + url);
		}
	}

	// Collects the text laid out in the current frame; a button answers true once, in the frame
	// after the host has set clicked to its text.
	public static class GUILayout {
		public static List<string> text = new List<string>();
		public static string clicked;
		public static void Label(string label) { text.Add(label); }
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }

		public static bool Button(string label) {
			text.Add(label);
			bool hit = label == clicked;
			if (hit) {
				clicked = null;
			}
			return hit;
		}
	}

	// Fetches http(s) and file:// addresses at once; error is null on success.
	public class WWW {
		static System.Net.Http.HttpClient http = new System.Net.Http.HttpClient();
		public string error, text;
		public Texture2D texture;

		public WWW(string url) {
			try {
				byte[] data = url.StartsWith("file://") ? File.ReadAllBytes(new System.Uri(url).LocalPath) : http.GetByteArrayAsync(url).Result;
				text = System.Text.Encoding.UTF8.GetString(data);
				texture = new Texture2D { name = url, bytes = data };
			} catch (System.Exception e) {
				error = e.GetBaseException().Message;
			}
		}
	}

	// The Unity player's frame loop. The host builds the scene, then steps it; inactive objects
	// (prefabs, released copies) are skipped.
	public static class Engine {
		public const float step = 0.1f;
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<IEnumerator> routines = new List<IEnumerator>();
		internal static HashSet<Component> started = new HashSet<Component>();

		static List<Component> Scripts() {
			return scene.Where(g => g.activeSelf).SelectMany(g => g.components).Where(c => c is MonoBehaviour).ToList();
		}

		public static void Step() {
			List<Component> fresh = Scripts().Where(started.Add).ToList();
			foreach (Component c in fresh) {
				Call(c, "Awake");
				Call(c, "OnEnable");
			}
			fresh.ForEach(c => Call(c, "Start"));
			Scripts().ForEach(c => Call(c, "Update"));
			foreach (IEnumerator routine in routines.ToList()) {
				if (!routine.MoveNext()) {
					routines.Remove(routine);
				}
			}
			GUILayout.text.Clear();
			Scripts().ForEach(c => Call(c, "OnGUI"));
			Time.time += step;
		}

		public static void Run(float seconds) {
			for (int i = 0; i < System.Math.Round(seconds / step); i++) {
				Step();
			}
		}

		// Unloads the scene.
		public static void Clear() {
			foreach (Component c in started) {
				Call(c, "OnDisable");
			}
			scene.Clear();
			routines.Clear();
			started.Clear();
			Time.time = 0;
		}

		internal static void Call(Component c, string method, object value = null) {
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) {
				m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
			}
		}
	}
}

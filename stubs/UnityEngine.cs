// Stand-in for the Unity engine: only the members the scripts call, and the player loop
// (Engine.Frame) that the host drives. What a player would see or hear prints one line.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
public struct Vector2 {
	public float x, y;
	public Vector2 (float x, float y) { this.x = x; this.y = y; }
	public static Vector2 zero => default;
	public static bool operator == (Vector2 a, Vector2 b) => a.x == b.x && a.y == b.y;
	public static bool operator != (Vector2 a, Vector2 b) => !(a == b);
	public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0);
}
public struct Vector3 {
	public float x, y, z;
	public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 zero => default;
	public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator - (Vector3 a, Vector3 b) => a + b * -1;
	public static Vector3 operator * (Vector3 a, float f) => new Vector3 (a.x * f, a.y * f, a.z * f);
	public static float Distance (Vector3 a, Vector3 b) { var d = a - b; return (float)System.Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z); }
	public static Vector3 Normalize (Vector3 v) { float m = Distance (v, zero); return m > 0 ? v * (1 / m) : zero; }
	/// <summary>
	/// This prints x and y only, with at most two decimals, where Unity prints all three
	/// components.
	/// </summary>
	public override string ToString () => $"({x:0.##}, {y:0.##})";
}
public struct Quaternion { public static Quaternion identity => default; }
public static class Mathf { public static float Abs (float f) => System.Math.Abs (f); }
public static class Random {
	static System.Random rng = new System.Random ();
	public static int Range (int min, int max) => rng.Next (min, max);
	// Both ends included, in either order.
	public static float Range (float a, float b) => a + (b - a) * rng.Next () / (float)(int.MaxValue - 1);
}
public static class Time { public static float time, smoothDeltaTime, timeScale = 1; }
public static class Debug { public static void LogWarning (object message) => Engine.Print ("warning: " + message); }
public static class Application {
	public static void LoadLevel (string name) => Engine.Print ("load level " + name);
	public static void OpenURL (string url) => Engine.Print ("open " + url);
}
public class AddComponentMenu : System.Attribute { public AddComponentMenu (string menu) { } }
public class WaitForSeconds { public float seconds; public WaitForSeconds (float s) { seconds = s; } }

public class Object {
	public string name;
	internal bool destroyed;
	public static void Destroy (Object o) => Engine.dying.Add (o);
	internal virtual void Kill () => destroyed = true;
	internal Object Copy () => (Object)MemberwiseClone ();
	public static T[] FindObjectsOfType<T> () => Engine.scene.Where (g => g.activeInHierarchy).SelectMany (g => g.comps).OfType<T> ().ToArray ();
	/// <summary>
	/// The rotation is ignored here; Unity applies it to the copy.
	/// </summary>
	public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
		var g = (GameObject)Instantiate (original);
		g.transform.position = position;
		return g;
	}
	// Copies the object with its components and children, fields that pointed into the
	// original pointing into the copy, at the top of the scene.
	public static Object Instantiate (Object original) {
		var map = new Dictionary<object, object> ();
		// Only a GameObject can be copied here, and a component original throws
		// InvalidCastException, whereas Unity copies that component's GameObject and returns the
		// copied component.
		var g = ((GameObject)original).Clone (map);
		foreach (var c in map.Values.OfType<Component> ())
			for (var t = c.GetType (); t != typeof (Component); t = t.BaseType)
				foreach (var f in t.GetFields (Engine.All))
					if (f.GetValue (c) is object v && map.TryGetValue (v, out var n)) f.SetValue (c, n);
		g.transform.parent = null;
		foreach (var b in map.Values.OfType<MonoBehaviour> ()) b.Wake ();
		return g;
	}
}
public class Sprite : Object { }
public class AudioClip : Object { }

public class GameObject : Object {
	public Transform transform;
	internal List<Component> comps = new ();
	public bool activeSelf = true;
	public GameObject (string name = "GameObject", params System.Type[] types) {
		this.name = name;
		Engine.scene.Add (this);
		AddComponent (types.Contains (typeof (RectTransform)) ? typeof (RectTransform) : typeof (Transform));
		foreach (var t in types) if (!typeof (Transform).IsAssignableFrom (t)) AddComponent (t);
	}
	public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
	public void SetActive (bool value) => activeSelf = value;
	public T GetComponent<T> () => comps.OfType<T> ().FirstOrDefault ();
	public T AddComponent<T> () where T : Component => (T)AddComponent (typeof (T));
	/// <summary>
	/// Awake does not run here; it waits for the next Frame or Instantiate, whereas Unity calls it
	/// inside AddComponent on an active object.
	/// </summary>
	public Component AddComponent (System.Type type) {
		var c = (Component)System.Activator.CreateInstance (type);
		c.gameObject = this;
		comps.Add (c);
		if (c is Transform t) transform = t;
		return c;
	}
	/// <summary>
	/// A message that no component answers is silently dropped, unlike Unity's default SendMessage,
	/// which logs an error for a missing receiver.
	/// </summary>
	public void SendMessage (string method) { foreach (var b in comps.OfType<MonoBehaviour> ().ToList ()) b.Call (method); }
	internal GameObject Clone (Dictionary<object, object> map) {
		var g = (GameObject)Copy ();
		map [this] = g;
		Engine.scene.Add (g);
		g.comps = comps.Select (c => {
			var k = (Component)c.Copy ();
			k.gameObject = g;
			if (k is MonoBehaviour b) b.awoken = b.started = false;
			return (Component)(map [c] = k);
		}).ToList ();
		g.transform = (Transform)map [transform];
		g.transform.children = transform.children.Select (c => {
			var t = c.gameObject.Clone (map).transform;
			t._parent = g.transform;
			return t;
		}).ToList ();
		return g;
	}
	internal override void Kill () {
		destroyed = true;
		Engine.scene.Remove (this);
		transform.parent = null;
		comps.ForEach (c => c.destroyed = true);
		transform.children.ToList ().ForEach (t => t.gameObject.Kill ());
	}
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public T GetComponent<T> () => gameObject.GetComponent<T> ();
	internal override void Kill () { destroyed = true; gameObject.comps.Remove (this); }
}
public class Transform : Component {
	internal Transform _parent;
	internal List<Transform> children = new ();
	public Vector3 localPosition;
	public Vector3 position {
		get => _parent == null ? localPosition : _parent.position + localPosition;
		set => localPosition = _parent == null ? value : value - _parent.position;
	}
	// Keeps the world position, as Unity does.
	public Transform parent {
		get => _parent;
		set { var p = position; _parent?.children.Remove (this); _parent = value; value?.children.Add (this); position = p; }
	}
}
public class RectTransform : Transform { public Vector2 sizeDelta; }
public class Animator : Component { public void Play (string state, int layer, float time) => Engine.Print (gameObject.name + " plays " + state); }
public class AudioSource : Component { public void PlayOneShot (AudioClip clip) => Engine.Print ("sound " + clip.name); }
// isVisible stands for the camera's answer; the host sets it.
public class MeshRenderer : Component { public bool isVisible = true; }
namespace UI { public class Image : Component { public Sprite sprite; } }

public class MonoBehaviour : Component {
	internal bool awoken, started;
	internal void Call (string method) => Engine.Find (GetType (), method)?.Invoke (this, null);
	internal void Wake () { if (!awoken && gameObject.activeInHierarchy) { awoken = true; Call ("Awake"); } }
	public void Invoke (string method, float time) => Engine.Later (this, time, () => Call (method));
	public void StartCoroutine (string method) => StartCoroutine ((IEnumerator)Engine.Find (GetType (), method).Invoke (this, null));
	/// <summary>
	/// Timers skip only destroyed owners, so a coroutine keeps running on a deactivated object,
	/// which Unity would stop. A yield that is not a WaitForSeconds resumes after a delay of 0,
	/// which is within the same frame if the coroutine started before that frame's timer pass.
	/// </summary>
	public void StartCoroutine (IEnumerator routine) {
		if (routine.MoveNext ()) Engine.Later (this, (routine.Current as WaitForSeconds)?.seconds ?? 0, () => StartCoroutine (routine));
	}
}

// The engine's player loop, driven by the host.
public static class Engine {
	public static List<GameObject> scene = new ();
	public static List<string> log = new ();
	internal static List<Object> dying = new ();
	static List<(float at, MonoBehaviour owner, System.Action run)> timers = new ();
	internal const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
	internal static MethodInfo Find (System.Type t, string name) {
		for (; t != null; t = t.BaseType) if (t.GetMethod (name, All) is MethodInfo m) return m;
		return null;
	}
	internal static void Later (MonoBehaviour owner, float delay, System.Action run) => timers.Add ((Time.time + delay, owner, run));
	public static void Print (string line) { log.Add (line); System.Console.WriteLine (line); }
	// Unloads the scene and starts game time again.
	public static void Reset () {
		scene.Clear (); log.Clear (); dying.Clear (); timers.Clear ();
		Time.time = 0;
	}
	public static void Frame (float length) {
		// This is the exact frame length times timeScale, where Unity smooths it over recent
		// frames.
		Time.smoothDeltaTime = length * Time.timeScale;
		Time.time += Time.smoothDeltaTime;
		foreach (var b in Object.FindObjectsOfType<MonoBehaviour> ()) b.Wake ();
		foreach (var b in Object.FindObjectsOfType<MonoBehaviour> ()) if (!b.started) { b.started = true; b.Call ("Start"); }
		foreach (var b in Object.FindObjectsOfType<MonoBehaviour> ()) if (b.started) b.Call ("Update");
		var due = timers.Where (t => t.at <= Time.time).OrderBy (t => t.at).ToList ();
		timers.RemoveAll (t => t.at <= Time.time);
		foreach (var t in due) if (!t.owner.destroyed) t.run ();
		foreach (var o in dying) o.Kill ();
		dying.Clear ();
	}
}
}

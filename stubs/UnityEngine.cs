// Stand-in for the Unity engine: the members the game's scripts call, and a player loop that a
// host program (example/) runs once a frame in place of the engine. No rendering and no physics
// simulation: objects, components, their lifecycle, coroutines, time, input and scene loading.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

#pragma warning disable 660, 661

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// Like Unity, a destroyed object compares equal to null.
		static bool Gone (Object o)
		{
			return ReferenceEquals (o, null) || o.Destroyed;
		}
		internal virtual bool Destroyed { get { return destroyed; } }
		public static bool operator == (Object a, Object b)
		{
			return Gone (a) ? Gone (b) : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy (Object obj)
		{
			PlayerLoop.doomed.Add ((GameObject)obj);
		}
		public static void DontDestroyOnLoad (Object target)
		{
			GameObject g = target as GameObject ?? ((Component)target).gameObject;
			g.keep = true;
		}
		public static Object FindObjectOfType (System.Type type)
		{
			return PlayerLoop.objects.Where (g => g.activeSelf).SelectMany (g => g.components).FirstOrDefault (type.IsInstanceOfType);
		}
		public static T FindObjectOfType<T> () where T : Object
		{
			return (T)FindObjectOfType (typeof(T));
		}
		public static T[] FindObjectsOfType<T> () where T : Object
		{
			return PlayerLoop.objects.Where (g => g.activeSelf).SelectMany (g => g.components).OfType<T> ().ToArray ();
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool keep;
		public Transform transform;
		public bool activeSelf { get; private set; }

		public GameObject (string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform> ();
			PlayerLoop.objects.Add (this);
		}

		/// <summary>Runs OnEnable or OnDisable, and Awake on the first activation; while a scene is
		/// being built, only the flag changes.</summary>
		public void SetActive (bool value)
		{
			if (activeSelf == value)
				return;
			activeSelf = value;
			if (PlayerLoop.building)
				return;
			foreach (Behaviour b in components.OfType<Behaviour> ().ToList ()) {
				if (value)
					PlayerLoop.Wake (b);
				else if (b.awoken && b.enabled)
					b.Call ("OnDisable");
			}
		}
		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}
		/// <summary>Outside a scene build an added behaviour wakes at once, as in Unity.</summary>
		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			if (!PlayerLoop.building && c is Behaviour)
				PlayerLoop.Wake (c as Behaviour);
			return c;
		}
		public static GameObject Find (string name)
		{
			return PlayerLoop.objects.FirstOrDefault (g => g.activeSelf && g.name == name);
		}
		public void SendMessage (string methodName, object value)
		{
			foreach (Behaviour b in components.OfType<Behaviour> ().ToList ())
				b.Call (methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal override bool Destroyed { get { return gameObject.destroyed; } }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		internal bool awoken, started;
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value)
					return;
				isEnabled = value;
				if (awoken && gameObject.activeSelf)
					Call (value ? "OnEnable" : "OnDisable");
			}
		}

		/// <summary>Calls a method by name, private ones too. An exception is logged, as Unity
		/// does, and the frame goes on.</summary>
		internal object Call (string method, params object[] args)
		{
			MethodInfo m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				return m == null ? null : m.Invoke (this, args);
			} catch (TargetInvocationException e) {
				Debug.LogException (e.InnerException);
				return null;
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the coroutine to its first yield now, the rest in later frames.</summary>
		public void StartCoroutine (string methodName, object value)
		{
			IEnumerator routine = Call (methodName, value) as IEnumerator;
			if (routine != null)
				PlayerLoop.Step (new PlayerLoop.Routine { owner = this, body = routine });
		}
		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		/// <summary>The facing: the rotation applied to (0, 0, 1).</summary>
		public Vector3 forward {
			get {
				double x = rotation.eulerAngles.x * System.Math.PI / 180, y = rotation.eulerAngles.y * System.Math.PI / 180;
				return new Vector3 ((float)(System.Math.Sin (y) * System.Math.Cos (x)), (float)-System.Math.Sin (x), (float)(System.Math.Cos (y) * System.Math.Cos (x)));
			}
		}
	}

	public class Material
	{
		public Color color = new Color (1, 1, 1, 1);
	}

	public class Renderer : Component
	{
		public Material material = new Material ();
	}

	public enum ForceMode { VelocityChange }

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;

		public void AddForce (Vector3 force, ForceMode mode)
		{
			velocity = velocity + force;
		}
	}

	public class PhysicMaterial : Object
	{
	}

	[System.AttributeUsage (System.AttributeTargets.Class)]
	public class RequireComponent : System.Attribute
	{
		public RequireComponent (System.Type requiredComponent)
		{
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public float magnitude { get { return (float)System.Math.Sqrt (x * x + y * y + z * z); } }
		public Vector3 normalized { get { return magnitude > 0 ? this * (1 / magnitude) : this; } }
		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}
		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}
		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}
		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler (float x, float y, float z)
		{
			return new Quaternion { eulerAngles = new Vector3 (x, y, z) };
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "RGBA({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", r, g, b, a);
		}
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32 (byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
		public static implicit operator Color (Color32 c)
		{
			return new Color (c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		}
	}

	public enum KeyCode { None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Space, Escape }

	public static class Input
	{
		/// <summary>The keys the host holds down during the next frame.</summary>
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();

		public static bool GetKeyDown (KeyCode key)
		{
			return keysDown.Contains (key);
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime;
		public static float time;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key)
		{
			int value;
			return ints.TryGetValue (key, out value) ? value : 0;
		}
		public static void SetInt (string key, int value)
		{
			ints [key] = value;
		}
	}

	public enum ScreenOrientation { Portrait, Landscape }

	public static class Screen
	{
		public static ScreenOrientation orientation;
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class Application
	{
		public static void LoadLevel (int index)
		{
			SceneManager.LoadScene (index);
		}
		public static void LoadLevel (string name)
		{
			SceneManager.LoadScene (name);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			System.Console.WriteLine (message);
		}
		public static void LogException (System.Exception exception)
		{
			Log (exception.GetType ().Name + ": " + exception.Message);
		}
	}

	/// <summary>
	/// What the engine does each frame, for the host to call: Start before a behaviour's first
	/// Update, then Update, coroutines and LateUpdate for active objects and enabled behaviours;
	/// at the end, destroyed objects go and a requested scene is loaded.
	/// </summary>
	public static class PlayerLoop
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float until;
			public int frame;
		}

		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<GameObject> doomed = new List<GameObject> ();
		static List<Routine> routines = new List<Routine> ();
		internal static bool building;
		static int frameCount;

		internal static void Wake (Behaviour b)
		{
			if (!b.gameObject.activeSelf)
				return;
			if (!b.awoken) {
				b.awoken = true;
				b.Call ("Awake");
			}
			if (b.enabled)
				b.Call ("OnEnable");
		}

		/// <summary>A coroutine waits for its WaitForSeconds in scaled time, and at least a frame.</summary>
		internal static void Step (Routine r)
		{
			bool more;
			try {
				more = r.body.MoveNext ();
			} catch (System.Exception e) {
				Debug.LogException (e);
				more = false;
			}
			routines.Remove (r);
			if (!more)
				return;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.until = Time.time + (wait == null ? 0 : wait.seconds);
			r.frame = frameCount;
			routines.Add (r);
		}

		static IEnumerable<Behaviour> Running ()
		{
			return objects.Where (g => g.activeSelf).SelectMany (g => g.components.OfType<Behaviour> ()).Where (b => b.enabled).ToList ();
		}

		public static void Frame (float deltaTime)
		{
			frameCount++;
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (Behaviour b in Running ().Where (b => !b.started)) {
				b.started = true;
				b.Call ("Start");
			}
			foreach (Behaviour b in Running ().Where (b => b.started && b.gameObject.activeSelf))
				b.Call ("Update");
			foreach (Routine r in routines.ToList ())
				if (r.owner.gameObject.activeSelf && frameCount > r.frame && Time.time >= r.until)
					Step (r);
			foreach (Behaviour b in Running ().Where (b => b.started && b.gameObject.activeSelf))
				b.Call ("LateUpdate");
			Input.keysDown.Clear ();
			foreach (GameObject g in doomed)
				Remove (g);
			doomed.Clear ();
			if (SceneManager.pending != null)
				Load ();
		}

		static void Remove (GameObject g)
		{
			g.destroyed = true;
			objects.Remove (g);
			routines.RemoveAll (r => r.owner.gameObject == g);
		}

		/// <summary>Every object not kept with DontDestroyOnLoad goes; then the scene the host
		/// registered under that index or name is built and its active objects wake.</summary>
		static void Load ()
		{
			string scene = SceneManager.pending;
			SceneManager.pending = null;
			foreach (GameObject g in objects.Where (g => !g.keep).ToList ())
				Remove (g);
			SceneManager.loadedScene = scene;
			System.Action build;
			if (SceneManager.scenes.TryGetValue (scene, out build)) {
				building = true;
				build ();
				building = false;
			}
			foreach (Behaviour b in objects.ToList ().SelectMany (g => g.components.OfType<Behaviour> ()).Where (b => !b.awoken))
				Wake (b);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>What builds each scene, registered by the host under its build index or name.</summary>
		public static Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action> ();
		public static string loadedScene;
		internal static string pending;

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadScene (int sceneBuildIndex)
		{
			pending = sceneBuildIndex.ToString ();
		}
		public static void LoadScene (string sceneName)
		{
			pending = sceneName;
		}
	}
}

namespace UnityEngine.UI
{
	public class Slider : Component
	{
		public float value;
	}

	public class Text : Component
	{
		public string text = "";
	}
}

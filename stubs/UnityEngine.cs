// Stand-in for the Unity engine: the members that the scripts in src/ call, and no more. No physics
// or rendering: the host (example/ or a test) sets velocities, ground contact and input, and runs
// frames through Host.
using System.Collections;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static void Destroy (Object obj)
		{
			if (obj is GameObject go) {
				foreach (Transform child in go.transform.children.ToList ())
					Destroy (child.gameObject);
				foreach (Component c in go.components)
					c.destroyed = true;
				GameObject.all.Remove (go);
			}
			obj.destroyed = true;
		}

		public static void DontDestroyOnLoad (Object target)
		{
			(target as GameObject ?? ((Component)target).gameObject).kept = true;
		}

		// A destroyed object compares equal to null, as the engine's own objects do.
		public static bool operator == (Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) => !(a == b);
		public static implicit operator bool (Object o) => o != null;
		public override bool Equals (object other) => other is Object o && this == o;
		public override int GetHashCode () => base.GetHashCode ();
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject> ();
		internal readonly List<Component> components = new List<Component> ();
		internal bool kept;
		bool active = true;
		public string tag = "Untagged";

		// Passing typeof(RectTransform) makes the transform a RectTransform, as for a UI object.
		public GameObject (string name, params Type[] components)
		{
			this.name = name;
			Add (components.Contains (typeof(RectTransform)) ? new RectTransform () : new Transform ());
			all.Add (this);
			foreach (Type type in components.Where (t => t != typeof(RectTransform)))
				AddComponent (type);
		}

		public Transform transform => (Transform)components [0];
		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive (bool value) => active = value;

		public static GameObject Find (string name) => all.FirstOrDefault (g => g.name == name && g.activeInHierarchy);

		public T AddComponent<T> () where T : Component => (T)AddComponent (typeof(T));
		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type);
			Add (c);
			(c as MonoBehaviour)?.Call ("Awake");
			return c;
		}
		void Add (Component c)
		{
			c.gameObject = this;
			components.Add (c);
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		public Component GetComponent (Type type) => components.FirstOrDefault (type.IsInstanceOfType);

		// Calls the method on every script of this object that has it, as the host delivers
		// OnTriggerEnter, OnTriggerExit and OnCollisionEnter.
		public void SendMessage (string methodName, object value = null)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ())
				b.Call (methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();

		// This object's first, then its descendants' in order.
		public T[] GetComponentsInChildren<T> ()
		{
			List<T> found = new List<T> ();
			Collect (transform, found);
			return found.ToArray ();
		}
		static void Collect<T> (Transform t, List<T> found)
		{
			found.AddRange (t.gameObject.components.OfType<T> ());
			foreach (Transform child in t.children)
				Collect (child, found);
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		// A new parent keeps the world pose, as the engine's parent setter does.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = p;
				rotation = r;
			}
		}
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : parent.InverseTransformPoint (value); }
		}
		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 InverseTransformPoint (Vector3 point) => Quaternion.Inverse (rotation) * (point - position);
		public Vector3 InverseTransformPoint (float x, float y, float z) => InverseTransformPoint (new Vector3 (x, y, z));
		public void Rotate (float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler (xAngle, yAngle, zAngle);
		public void LookAt (Transform target) => rotation = Quaternion.LookRotation (target.position - position, Vector3.up);
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
		public Rect rect => new Rect (-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print (object message) => Console.WriteLine (message);

		public void StartCoroutine (string methodName)
		{
			Host.Routine routine = new Host.Routine { owner = this, name = methodName, body = (IEnumerator)Call (methodName) };
			Host.routines.Add (routine);
			Host.Step (routine);
		}

		// Ends every running coroutine of that name on this script; one that stops itself runs on
		// to its next yield.
		public void StopCoroutine (string methodName)
		{
			foreach (Host.Routine routine in Host.routines.Where (r => r.owner == this && r.name == methodName))
				routine.stopped = true;
		}

		internal object Call (string methodName, object value = null)
		{
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return null;
			try {
				return method.Invoke (this, method.GetParameters ().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			}
		}
	}

	/// <summary>
	/// The host's part of the engine: Frame runs one frame, Clear empties the world.
	/// </summary>
	public static class Host
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator body;
			public int frame;
			public float time;
			public bool stopped;
		}
		internal static readonly List<Routine> routines = new List<Routine> ();
		static int frameCount;

		// Runs to the next yield; WaitForSeconds resumes after that much game time, anything
		// else on the next frame.
		internal static void Step (Routine routine)
		{
			if (!routine.body.MoveNext () || routine.stopped) {
				routines.Remove (routine);
				return;
			}
			routine.frame = frameCount + 1;
			routine.time = Time.time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
		}

		/// <summary>
		/// Start once for each enabled script of an active object, then Update, due coroutines and
		/// LateUpdate.
		/// </summary>
		public static void Frame (float deltaTime)
		{
			frameCount++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (MonoBehaviour b in Live ())
				if (Runs (b) && !b.started) {
					b.started = true;
					b.Call ("Start");
				}
			foreach (MonoBehaviour b in Live ())
				if (Runs (b))
					b.Call ("Update");
			routines.RemoveAll (r => r.stopped || r.owner.destroyed);
			foreach (Routine r in routines.ToList ())
				if (!r.stopped && r.frame <= frameCount && r.time <= Time.time + 0.0001f)
					Step (r);
			foreach (MonoBehaviour b in Live ())
				if (Runs (b))
					b.Call ("LateUpdate");
			Input.keysDown.Clear ();
		}

		static List<MonoBehaviour> Live () => GameObject.all.SelectMany (g => g.components.OfType<MonoBehaviour> ()).Where (Runs).ToList ();
		static bool Runs (MonoBehaviour b) => b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;

		/// <summary>Objects, coroutines, prefs, time, input and records, for the next test.</summary>
		public static void Clear ()
		{
			foreach (GameObject g in GameObject.all.ToList ())
				Object.Destroy (g);
			routines.Clear ();
			PlayerPrefs.DeleteAll ();
			Time.time = Time.deltaTime = 0;
			Input.acceleration = Vector3.zero;
			Input.axes.Clear ();
			Gizmos.lines.Clear ();
			Gizmos.spheres.Clear ();
			Application.loadedLevelName = Application.openedURL = null;
			Vungle.Clear ();
		}
	}

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object> ();
		public static int GetInt (string key) => prefs.TryGetValue (key, out object v) && v is int i ? i : 0;
		public static void SetInt (string key, int value) => prefs [key] = value;
		public static string GetString (string key) => prefs.TryGetValue (key, out object v) && v is string s ? s : "";
		public static void SetString (string key, string value) => prefs [key] = value;
		public static void DeleteAll () => prefs.Clear ();
	}

	public static class Application
	{
		// Records of the host's: the level last loaded and the address last opened.
		public static string loadedLevelName, openedURL;

		// Every object not kept by DontDestroyOnLoad goes; the host builds the new scene.
		public static void LoadLevel (string name)
		{
			loadedLevelName = name;
			foreach (GameObject g in GameObject.all.ToList ())
				if (!Root (g).kept)
					Object.Destroy (g);
		}
		static GameObject Root (GameObject g) => g.transform.parent == null ? g : Root (g.transform.parent.gameObject);

		public static void OpenURL (string url) => openedURL = url;
	}

	public enum KeyCode { LeftArrow, RightArrow }

	// Set by the host; keys pressed count for one frame.
	public static class Input
	{
		public static Vector3 acceleration;
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		public static bool GetKeyDown (KeyCode key) => keysDown.Contains (key);
		public static float GetAxis (string axisName) => axes.TryGetValue (axisName, out float v) ? v : 0;
	}

	public static class Time
	{
		public static float deltaTime, time;
	}

	/// <summary>
	/// A real HTTP GET through HttpClient, which follows the standard proxy settings; it completes
	/// before the constructor returns.
	/// </summary>
	public class WWW
	{
		public string error;
		public WWW (string url)
		{
			try {
				using HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (10) };
				client.GetAsync (url).GetAwaiter ().GetResult ().EnsureSuccessStatusCode ();
			} catch (Exception e) {
				error = e.Message;
			}
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, centerOfMass;
	}

	public class Collider : Component
	{
	}

	public class WheelCollider : Collider
	{
		public float steerAngle, motorTorque, brakeTorque;
		public bool isGrounded; // set by the host
		public bool GetGroundHit (out WheelHit hit)
		{
			hit = new WheelHit ();
			return isGrounded;
		}
	}

	public struct WheelHit
	{
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		public float pitch = 1, volume = 1, minDistance = 1, dopplerLevel = 1;
		public float time; // seconds played, which the host sets
		public void Play () => (isPlaying, time) = (true, 0);
		public void Stop () => isPlaying = false;
	}

	public class Animation : Behaviour
	{
		public bool isPlaying;
		public bool Play () => isPlaying = true;
	}

	public class Camera : Behaviour
	{
	}

	public class Canvas : Behaviour
	{
	}

	public class Texture : Object
	{
	}

	public class ParticleSystemRenderer : Behaviour
	{
	}

	public class Mesh : Object
	{
		Vector3[] stored = new Vector3[0];
		// Read and written as copies, as the engine does.
		public Vector3[] vertices {
			get { return (Vector3[])stored.Clone (); }
			set { stored = (Vector3[])value.Clone (); }
		}
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	// Records what is drawn, for the host to read.
	public static class Gizmos
	{
		public static Color color;
		public static readonly List<(Vector3 from, Vector3 to)> lines = new List<(Vector3, Vector3)> ();
		public static readonly List<(Vector3 center, float radius)> spheres = new List<(Vector3, float)> ();
		public static void DrawLine (Vector3 from, Vector3 to) => lines.Add ((from, to));
		public static void DrawWireSphere (Vector3 center, float radius) => spheres.Add ((center, radius));
	}
}

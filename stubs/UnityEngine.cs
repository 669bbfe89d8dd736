// A plain stand-in for the Unity engine, not Unity itself: only the members that the game's scripts in src/
// call, plus the engine's own part that runs them (Engine: the loaded scene, Awake, Start, Update, coroutines
// on scaled time and scene loading), which example/ and the tests drive. It draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class GameObject {
		public string name;
		public string tag = "Untagged";
		public readonly Transform transform;
		bool active = true;
		readonly List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy { get { return active; } }

		public void SetActive (bool value) {
			active = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () {
			return GetComponents<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () {
			return components.OfType<T> ().ToArray ();
		}

		/// <summary>
		/// The first active object with that tag in the loaded scene, or null.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.objects.FirstOrDefault (o => o.active && o.tag == tag);
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine (IEnumerator routine) {
			Engine.Resume (routine);
		}

		public void StartCoroutine (string methodName) {
			StartCoroutine ((IEnumerator) Engine.Send (this, methodName));
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.Euler (0, 0, 0);

		/// <summary>
		/// Turns about the object's own axes.
		/// </summary>
		public void Rotate (float xAngle, float yAngle, float zAngle) {
			rotation = rotation * Quaternion.Euler (xAngle, yAngle, zAngle);
		}
	}

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public class Collider : Component {
	}

	public class Animator : Behaviour {
	}

	public class CanvasRenderer {
		public void SetAlpha (float alpha) {
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		/// <summary>
		/// Turns z degrees about Z, then x about X, then y about Y, the order Unity uses.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z) {
			return Axis (0, 1, 0, y) * Axis (1, 0, 0, x) * Axis (0, 0, 1, z);
		}

		static Quaternion Axis (float x, float y, float z, float degrees) {
			double half = degrees * Math.PI / 360;
			float sin = (float) Math.Sin (half);
			return new Quaternion (x * sin, y * sin, z * sin, (float) Math.Cos (half));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0:F3}, {1:F3}, {2:F3}, {3:F3})", x, y, z, w);
		}
	}

	public static class Time {
		public static float timeScale = 1;
	}

	public class WaitForSeconds {
		public readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs {
		public static readonly SortedDictionary<string, object> stored = new SortedDictionary<string, object> ();

		public static int GetInt (string key) {
			return stored.TryGetValue (key, out var value) && value is int number ? number : 0;
		}

		public static void SetInt (string key, int value) {
			stored[key] = value;
		}

		public static string GetString (string key) {
			return stored.TryGetValue (key, out var value) && value is string text ? text : "";
		}

		public static void SetString (string key, string value) {
			stored[key] = value;
		}
	}

	public static class Application {
		public static int loadedLevel { get { return Array.IndexOf (Engine.scenes, Engine.scene); } }

		/// <summary>
		/// Only records the scene asked for; Engine.Frame loads it after the frame.
		/// </summary>
		public static void LoadLevel (string name) {
			Engine.pending = name;
		}

		public static void LoadLevel (int index) {
			Engine.pending = Engine.scenes[index];
		}

		public static void OpenURL (string url) {
			Console.WriteLine ("open url: " + url);
		}

		public static void Quit () {
			Console.WriteLine ("quit");
			Engine.quit = true;
		}
	}

	/// <summary>
	/// The engine's own part: the loaded scene and its frames. Scaled time is counted in frames (a frame adds
	/// Time.timeScale) as a decimal, so that a wait ends exactly on the frame it should.
	/// </summary>
	public static class Engine {
		public const int framesPerSecond = 30;
		/// <summary>
		/// The scene names in build order, and what builds a scene's objects by name.
		/// </summary>
		public static string[] scenes = new string[0];
		public static Action<string> build;
		public static string scene;
		public static List<GameObject> objects = new List<GameObject> ();
		public static bool quit;
		internal static string pending;
		static decimal time;
		static readonly Dictionary<IEnumerator, decimal> waiting = new Dictionary<IEnumerator, decimal> ();

		/// <summary>
		/// Builds the scene in place of the loaded one, then calls Awake on each of its scripts.
		/// </summary>
		public static void Load (string name) {
			pending = null;
			scene = name;
			objects = new List<GameObject> ();
			waiting.Clear ();
			build (name);
			foreach (var script in Scripts ().ToList ()) {
				Send (script, "Awake");
			}
		}

		/// <summary>
		/// Calls Start on the scripts of active objects that have not started, then Update on them, then resumes
		/// the coroutines whose wait has passed. A scene asked for is loaded after the frame, and then true is
		/// returned.
		/// </summary>
		public static bool Frame () {
			time += (decimal) Time.timeScale;
			var scripts = Scripts ().Where (s => s.gameObject.activeInHierarchy).ToList ();
			foreach (var script in scripts.Where (s => !s.started)) {
				script.started = true;
				Send (script, "Start");
			}
			foreach (var script in scripts.Where (s => s.gameObject.activeInHierarchy)) {
				Send (script, "Update");
			}
			foreach (var routine in waiting.Where (w => w.Value <= time).Select (w => w.Key).ToList ()) {
				Resume (routine);
			}
			if (pending == null) {
				return false;
			}
			Load (pending);
			return true;
		}

		public static IEnumerable<MonoBehaviour> Scripts () {
			return objects.SelectMany (o => o.GetComponents<MonoBehaviour> ());
		}

		/// <summary>
		/// Calls a script's method by name, as Unity sends its messages; a script without it is skipped.
		/// </summary>
		public static object Send (MonoBehaviour script, string method, params object[] args) {
			var found = script.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return found == null ? null : found.Invoke (script, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		/// <summary>
		/// Runs a coroutine up to its next WaitForSeconds, which it then waits out in scaled time.
		/// </summary>
		internal static void Resume (IEnumerator routine) {
			waiting.Remove (routine);
			if (routine.MoveNext ()) {
				waiting[routine] = time + (decimal) ((WaitForSeconds) routine.Current).seconds * framesPerSecond;
			}
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
	}

	public class Image : Component {
		public readonly CanvasRenderer canvasRenderer = new CanvasRenderer ();

		public void CrossFadeAlpha (float alpha, float duration, bool ignoreTimeScale) {
		}
	}
}

// Does the player's part for the game, as Unity's player would: builds the scenes in code in build order, wires
// the scripts' fields as the scene files would, runs 30 frames a second and passes typed clicks and trigger hits
// on. It reads commands from standard input, one a line; the README lists them.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Start hands Build to Engine as the scene builder and loads Main, and Command turns each input
/// line into a click, trigger hit, move, wait or printout, then advances frames. Build fills a
/// scene that Engine has just reset: it adds scripts to named objects, gives each script's public
/// GameObject, Text and Image fields the object of the same name, and then switches off the names
/// in off. Frame notices when a scene was loaded after a frame and runs that scene's first frame at
/// once. All lookups go through Engine.objects, so a name only resolves in the scene loaded now.
/// </summary>
public static class Program {
	/// <summary>
	/// Every name here gets a Box script in Gameplay and is also appended to off, so all cargo
	/// starts switched off.
	/// </summary>
	const string cargo = "Pick_create Pick_create1 Pick_create2 Pick_box Pick_box1 Pick_box2 Pick_box_br Pick_box_br1 Pick_box_br2 Pick_sack Pick_sack1 Pick_sack2 Pick_sak Pick_sak1 Pick_sak2";
	/// <summary>
	/// The objects that are off when their scene loads; Gameplay's player field is set in its Awake.
	/// </summary>
	static readonly string[] off = ("exit lowbal p_thnk Loading instruction text text1 text2 text3 text4 text5 text6 text7 text8 text9 "
		+ "pause complete fail loading click lvl1 lvl2 lvl3 lvl4 lvl5 lvl6 lvl7 lvl8 lvl9 lvl10 img check red gren_txt player " + cargo).Split (' ');

	public static void Main () {
		Start ();
		string line;
		// Reading stops at end of input or once Application.Quit sets Engine.quit; a failing
		// command, such as an unknown object name or a bad number, is printed and the next line
		// still runs.
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			try {
				Command (line);
			} catch (Exception e) {
				Console.WriteLine ("error: " + e.Message);
			}
		}
	}

	/// <summary>
	/// Loads the Main scene and runs its first frame.
	/// </summary>
	public static void Start () {
		Engine.scenes = new[] { "Main", "Store", "Controls", "Gameplay" };
		// Must be set before Load, which calls build to fill the scene; the order of scenes above
		// is what Application.loadedLevel and LoadLevel(int) index.
		Engine.build = Build;
		Engine.Load ("Main");
		Loaded ();
	}

	public static void Command (string line) {
		var words = line.Split ((char[]) null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith ("#")) {
			return;
		}
		// Every case that leaves the switch by break runs at least this many frames; show and
		// unknown commands return without running one.
		int frames = 1;
		switch (words[0], words.Length) {
		case ("click", 2):
			// A button is a public parameterless method that the script's own type declares; the
			// DeclaringType check stops inherited methods such as ToString from matching every
			// script. The first matching script in scene order receives the click.
			var script = Engine.Scripts ().FirstOrDefault (s => s.GetType ().GetMethod (words[1], Type.EmptyTypes)?.DeclaringType == s.GetType ());
			if (script == null) {
				Console.WriteLine ("no button " + words[1]);
			} else {
				Engine.Send (script, words[1]);
			}
			break;
		case ("enter", 2):
		case ("enter", 3):
			var trigger = Named (words[1]);
			// With no third word, the object doing the entering is the first active Player-tagged
			// object, so in Gameplay an inactive truck is never picked.
			var other = words.Length == 3 ? Named (words[2]) : GameObject.FindGameObjectWithTag ("Player");
			// An inactive trigger gets no message, but break still leads to the single frame
			// below.
			if (!trigger.activeInHierarchy) {
				Console.WriteLine (words[1] + " is not active");
				break;
			}
			foreach (var s in trigger.GetComponents<MonoBehaviour> ()) {
				Engine.Send (s, "OnTriggerEnter", other.GetComponent<Collider> ());
			}
			break;
		case ("wait", 2):
			// Seconds become frames at 30 a second, rounded: wait 0.1 runs 3 frames and wait 5
			// runs 150; zero or less still runs one, because the loop below only tests after its
			// first frame.
			frames = (int) Math.Round (Number (words[1]) * Engine.framesPerSecond);
			break;
		case ("move", 5):
			Named (words[1]).transform.position = new Vector3 (Number (words[2]), Number (words[3]), Number (words[4]));
			break;
		case ("show", 1):
			Show ();
			return;
		case ("show", 2):
			Show (Named (words[1]));
			return;
		default:
			Console.WriteLine ("unknown command: " + line);
			return;
		}
		do {
			Frame ();
		} while (--frames > 0);
	}

	public static GameObject Find (string name) {
		return Engine.objects.FirstOrDefault (o => o.name == name);
	}

	static GameObject Named (string name) {
		return Find (name) ?? throw new ArgumentException ("no object " + name);
	}

	static float Number (string text) {
		// Invariant culture so decimals are read with a dot on any locale.
		return float.Parse (text, CultureInfo.InvariantCulture);
	}

	static void Frame () {
		// True means a scene requested during the frame was loaded; its first frame then runs
		// inside this same step, so a wait counts the two engine frames as one.
		if (Engine.Frame ()) {
			Loaded ();
		}
	}

	static void Loaded () {
		Console.WriteLine ("scene: " + Engine.scene);
		Frame ();
	}

	static void Build (string scene) {
		if (scene == "Main") {
			Script<Main> ("Main");
		}
		if (scene == "Store") {
			Script<Store> ("Store");
		}
		if (scene == "Controls") {
			Script<Controls> ("Controls");
			Script<Levels> ("Levels");
		}
		if (scene == "Gameplay") {
			foreach (var truck in new[] { "truck1", "truck2", "truck3" }) {
				var body = new GameObject (truck) { tag = "Player" };
				body.AddComponent<Rigidbody> ();
				body.AddComponent<Collider> ();
			}
			new GameObject ("Ground") { tag = "Ground" }.AddComponent<Collider> ();
			Script<Gameplay> ("Gameplay");
			Script<Pick_Point> ("Pick_Point");
			Script<Drop_Point> ("check");
			foreach (var piece in cargo.Split (' ')) {
				Script<Box> (piece);
			}
			Script<Move_Wheel> ("Move_Wheel");
			Script<Move_Wheel1> ("Move_Wheel1");
			Script<OPenDoor> ("OPenDoor");
			// Door is made here before the field wiring below, so any field named Door gets this
			// object, with its Animator starting off.
			Get ("Door").AddComponent<Animator> ().enabled = false;
			Script<TractorPoint> ("TractorPoint");
			Script<Trafiic_Light> ("Trafiic_Light");
		}
		// Each GameObject, Text or Image field gets the object named after it, one object a name; no Text or Image is
		// shared.
		foreach (var script in Engine.Scripts ().ToList ()) {
			// Only public instance fields that the script's own class declares are wired; Get
			// creates any missing object, so every wired name ends up existing.
			foreach (var field in script.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
				if (field.FieldType == typeof (GameObject)) {
					field.SetValue (script, Get (field.Name));
				}
				if (field.FieldType == typeof (Text)) {
					field.SetValue (script, Get (field.Name).AddComponent<Text> ());
				}
				if (field.FieldType == typeof (Image)) {
					field.SetValue (script, Get (field.Name).AddComponent<Image> ());
				}
			}
		}
		// This runs after the wiring, so objects that the wiring created are switched off too;
		// names absent from this scene are skipped.
		foreach (var name in off) {
			Find (name)?.SetActive (false);
		}
	}

	static GameObject Get (string name) {
		return Find (name) ?? new GameObject (name);
	}

	static void Script<T> (string name) where T : MonoBehaviour, new() {
		Get (name).AddComponent<T> ();
	}

	static void Show () {
		Console.WriteLine ("scene: " + Engine.scene);
		Console.WriteLine ("active: " + string.Join (", ", Engine.objects.Where (o => o.activeInHierarchy).Select (o => o.name)));
		foreach (var text in Engine.objects.SelectMany (o => o.GetComponents<Text> ())) {
			Console.WriteLine ("text " + text.gameObject.name + ": " + text.text);
		}
		foreach (var pref in PlayerPrefs.stored) {
			Console.WriteLine ("pref " + pref.Key + ": " + pref.Value);
		}
		Console.WriteLine ("time scale: " + Time.timeScale.ToString (CultureInfo.InvariantCulture));
		Console.WriteLine ("steering wheel: " + RCC_Settings.instance.useSteeringWheelForSteering + ", accelerometer: " + RCC_Settings.instance.useAccelerometerForSteering);
	}

	static void Show (GameObject o) {
		var body = o.GetComponent<Rigidbody> ();
		var animator = o.GetComponent<Animator> ();
		// The Rigidbody and Animator parts are printed only when the object has them; positions
		// print with two decimals.
		Console.WriteLine (o.name + (o.activeInHierarchy ? " active" : " inactive") + ", position " + o.transform.position + ", rotation " + o.transform.rotation
			+ (body == null ? "" : ", isKinematic " + body.isKinematic) + (animator == null ? "" : ", Animator enabled " + animator.enabled));
	}
}

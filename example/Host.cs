/*
 * Turns lines from standard input into engine actions: frame steps, input, simulated touches and
 * clicks sent as messages, and dumps of object state. Start must run first, because it gives
 * Engine the scene list and the scene builder, clears all state and loads a scene.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The program's start: does the Unity player's part. Loads the first scene (build index 0, or the
/// one named by the argument) and runs typed commands, one a line, until input ends or the game
/// quits.
/// </summary>
public static class Host {

	public static void Main (string[] args) {
		Start (args.Length > 0 ? args [0] : null);
		string line;
		// Checks quit before reading, so a quit set during a frame ends the loop without reading
		// more input.
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			try {
				Command (line);
			} catch (Exception e) {
				Console.WriteLine (e.Message);
			}
		}
	}

	public static void Start (string scene) {
		Engine.levels = Scenes.buildList;
		Engine.build = Scenes.Build;
		Engine.Reset ();
		Engine.Load (scene ?? Engine.levels [0]);
	}

	public static void Command (string line) {
		string[] words = line.Trim ().Split (' ');
		string rest = string.Join (" ", words.Skip (1));
		switch (words [0]) {
		// An empty or blank line steps one frame.
		case "":
			Engine.Frame ();
			break;
		case "frames":
			for (int i = int.Parse (words [1]); i > 0 && !Engine.quit; i--)
				Engine.Frame ();
			break;
		case "key":
			Input.Press (rest);
			break;
		case "axis":
			// The axis name may hold spaces: every word between the command and the last one forms
			// the name, and the last word is the value, e.g. "axis Mouse X 1" gives name "Mouse X"
			// and value 1.
			Input.SetAxis (string.Join (" ", words.Skip (1).Take (words.Length - 2)), Number (words.Last ()));
			break;
		case "tap":
			Input.Tap (Number (words [1]), Number (words [2]));
			break;
		case "tilt":
			Input.acceleration = new Vector3 (Number (words [1]), Number (words [2]), 0);
			break;
		case "touch":
			// Sends the Player the 2D trigger message with the named object's collider, as if the
			// player had walked into it.
			GameObject.Find ("Player").SendMessage ("OnTriggerEnter2D", Find (rest).GetComponent<Collider2D> ());
			break;
		case "click":
			// Every word but the last names the object; the last word is the method sent to it.
			Find (rest.Substring (0, rest.LastIndexOf (' '))).SendMessage (words.Last ());
			break;
		case "show":
			Show ();
			break;
		case "prefs":
			foreach (string pref in System.IO.File.Exists (PlayerPrefs.path) ? System.IO.File.ReadAllLines (PlayerPrefs.path) : new string[0])
				Console.WriteLine (pref);
			break;
		case "quit":
			Engine.quit = true;
			break;
		default:
			Console.WriteLine ("unknown command: " + line);
			break;
		}
	}

	/// <summary>
	/// Uses the invariant culture, so "0.5" parses the same whatever the machine's locale.
	/// </summary>
	static float Number (string word) {
		return float.Parse (word, CultureInfo.InvariantCulture);
	}

	static GameObject Find (string name) {
		GameObject go = GameObject.Find (name);
		if (go == null)
			throw new ArgumentException ("no active object named " + name);
		return go;
	}

	static void Show () {
		Console.WriteLine ("scene " + Engine.levels [Engine.level] + ", time scale " + Time.timeScale.ToString (CultureInfo.InvariantCulture));
		foreach (GameObject go in Engine.Objects ()) {
			string[] state = go.components.Select (c => c.ToString ()).Where (s => s != null).ToArray ();
			Console.WriteLine (go.name + (go.activeInHierarchy ? " " : " (inactive) ") + go.transform.position
				+ (state.Length > 0 ? ": " + string.Join (", ", state) : ""));
		}
	}
}

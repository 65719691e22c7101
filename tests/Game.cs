using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// One run of the program for a test: its own PlayerPrefs file, an empty world, the scene loaded
/// as the host loads it, and what it printed.
/// </summary>
public class Game : IDisposable {

	StringWriter output = new StringWriter ();
	TextWriter console = Console.Out;

	public Game (string scene, params (string key, int value)[] prefs) {
		PlayerPrefs.path = Path.GetTempFileName ();
		foreach (var pref in prefs)
			PlayerPrefs.SetInt (pref.key, pref.value);
		Console.SetOut (output);
		Host.Start (scene);
	}

	public string printed { get { return output.ToString (); } }

	public Game Do (params string[] commands) {
		foreach (string command in commands)
			Host.Command (command);
		return this;
	}

	public static GameObject Find (string name) {
		return GameObject.Find (name);
	}

	public static T Get<T> (string name) where T : class {
		return GameObject.Find (name).GetComponent<T> ();
	}

	public void Dispose () {
		Console.SetOut (console);
		File.Delete (PlayerPrefs.path);
	}
}

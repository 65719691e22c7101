using System;
using System.IO;
using System.Linq;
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

	// The start time as the Play door stores it, some time ago, with more prefs after it.
	public static (string, int)[] Started (TimeSpan ago, params (string, int)[] more) {
		DateTime t = DateTime.Now - ago;
		return new[] { ("year", t.Year), ("month", t.Month), ("day", t.Day), ("hour", t.Hour), ("minute", t.Minute),
			("Second", t.Second), ("FirstPlay", 1), ("firstBoot", 1) }.Concat (more).ToArray ();
	}

	// The Level entered just after the Play door stored its start time.
	public static Game Level (params (string, int)[] prefs) {
		return new Game ("Level", Started (TimeSpan.Zero, prefs));
	}

	public string printed { get { return output.ToString (); } }

	public Game Do (params string[] commands) {
		foreach (string command in commands)
			Host.Command (command);
		return this;
	}

	public static GameObject Find (string name) {
		return Engine.Objects ().First (o => o.name == name);
	}

	public static T Get<T> (string name) where T : class {
		return Find (name).GetComponent<T> ();
	}

	public static Vector3 At (string name) {
		return Find (name).transform.position;
	}

	public static string Scene { get { return Scenes.buildList [Application.loadedLevel]; } }

	public void Dispose () {
		Console.SetOut (console);
		File.Delete (PlayerPrefs.path);
	}
}

// Stand-in for the Unity engine (UnityEngine), not Unity itself: time, input, application,
// PlayerPrefs, random numbers and the math types that the scripts use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public enum KeyCode { M, X, Z, Escape }

	public enum SystemLanguage { English, Portuguese, Spanish }

	public static class Time {
		static float frameDelta;
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
		/// <summary>
		/// Fixed at 1/60 s here, where Unity measures the real time between frames.
		/// </summary>
		public static float unscaledDeltaTime = 1 / 60f;

		public static float deltaTime {
			get { return Engine.inFixedUpdate ? fixedDeltaTime : frameDelta; }
			internal set { frameDelta = value; }
		}

		public static float time { get { return (float)Engine.time; } }
	}

	// One frame's input, handed in by the host: what it presses is down (and held) in the next
	// frame and up in the frame after.
	public static class Input {
		static HashSet<string> pressed = new HashSet<string> (), down = new HashSet<string> (), up = new HashSet<string> ();
		static Dictionary<string, float> axes = new Dictionary<string, float> ();
		static bool tapped, mouseDown;
		public static Vector3 mousePosition;
		public static Vector3 acceleration;

		public static void Press (string key) {
			pressed.Add (key.ToLowerInvariant ());
		}

		public static void Tap (float x, float y) {
			tapped = true;
			mousePosition = new Vector3 (x, y, 0);
		}

		public static void SetAxis (string axis, float value) {
			axes [axis] = value;
		}

		internal static void Next () {
			up = down;
			down = pressed;
			pressed = new HashSet<string> ();
			mouseDown = tapped;
			tapped = false;
		}

		internal static void Clear () {
			pressed.Clear ();
			down.Clear ();
			up.Clear ();
			axes.Clear ();
			tapped = mouseDown = false;
			acceleration = mousePosition = new Vector3 (0, 0, 0);
		}

		public static bool GetKeyDown (string key) {
			return down.Contains (key);
		}

		public static bool GetKeyDown (KeyCode key) {
			return down.Contains (key.ToString ().ToLowerInvariant ());
		}

		/// <summary>
		/// True only in the one frame after the key is handed in, the same as GetKeyDown; in Unity,
		/// GetKey stays true for every frame the key is held.
		/// </summary>
		public static bool GetKey (string key) {
			return down.Contains (key);
		}

		public static bool GetKeyUp (KeyCode key) {
			return up.Contains (key.ToString ().ToLowerInvariant ());
		}

		public static float GetAxis (string axis) {
			float value;
			return axes.TryGetValue (axis, out value) ? value : 0;
		}

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && mouseDown;
		}
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 1280 by 800, where Unity reports the real screen size.
		/// </summary>
		public static int width = 1280;
		public static int height = 800;
	}

	public static class SystemInfo {
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo ().TotalAvailableMemoryBytes >> 20); } }
	}

	public static class Application {
		public static SystemLanguage systemLanguage {
			get {
				string language = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
				return language == "pt" ? SystemLanguage.Portuguese : language == "es" ? SystemLanguage.Spanish : SystemLanguage.English;
			}
		}

		public static int loadedLevel { get { return Engine.level; } }

		public static void LoadLevel (string name) {
			Engine.next = name;
		}

		public static void LoadLevel (int index) {
			Engine.next = Engine.levels [index];
		}

		public static void Quit () {
			Console.WriteLine ("Application.Quit");
			Engine.quit = true;
		}

		public static void OpenURL (string url) {
			Console.WriteLine ("OpenURL " + url);
		}
	}

	// Kept in a file of key=value lines, so a second start finds them.
	public static class PlayerPrefs {
		static string file = "PlayerPrefs.txt";
		static Dictionary<string, int> prefs;

		public static string path {
			get { return file; }
			set { file = value; prefs = null; }
		}

		static Dictionary<string, int> all {
			get {
				if (prefs == null)
					prefs = File.Exists (file) ? File.ReadAllLines (file).Select (l => l.Split ('='))
						.ToDictionary (p => p [0], p => int.Parse (p [1])) : new Dictionary<string, int> ();
				return prefs;
			}
		}

		public static int GetInt (string key, int defaultValue = 0) {
			int value;
			return all.TryGetValue (key, out value) ? value : defaultValue;
		}

		/// <summary>
		/// Writes the whole file on every call; Unity keeps changes in memory until
		/// PlayerPrefs.Save or quitting.
		/// </summary>
		public static void SetInt (string key, int value) {
			all [key] = value;
			Save ();
		}

		public static void DeleteAll () {
			all.Clear ();
			Save ();
		}

		static void Save () {
			File.WriteAllLines (file, prefs.Select (p => p.Key + "=" + p.Value));
		}
	}

	public static class Random {
		/// <summary>
		/// Seeded with 0, so a process draws the same sequence each time; Unity seeds its generator
		/// differently at each start.
		/// </summary>
		internal static System.Random rng = new System.Random (0);

		public static int Range (int min, int max) {
			return max <= min ? min : rng.Next (min, max);
		}

		public static float Range (float min, float max) {
			return min + (float)rng.NextDouble () * (max - min);
		}
	}

	public static class Mathf {
		public static float Abs (float f) {
			return Math.Abs (f);
		}

		public static float Sign (float f) {
			return f >= 0 ? 1 : -1;
		}

		public static float Repeat (float t, float length) {
			return t - (float)Math.Floor (t / length) * length;
		}
	}

	public struct Vector2 {
		public float x, y;
		public static Vector2 right = new Vector2 (1, 0);
		public static Vector2 zero = new Vector2 (0, 0);

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator * (Vector2 v, float f) {
			return new Vector2 (v.x * f, v.y * f);
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3 (v.x, v.y, 0);
		}

		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2 (v.x, v.y);
		}

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##})", x, y);
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public static Vector3 up = new Vector3 (0, 1, 0);

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator - (Vector3 a) {
			return new Vector3 (-a.x, -a.y, -a.z);
		}

		public static Vector3 operator * (Vector3 v, float f) {
			return new Vector3 (v.x * f, v.y * f, v.z * f);
		}

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	// Kept as Euler angles: nothing here composes rotations.
	public struct Quaternion {
		public Vector3 eulerAngles;

		/// <summary>
		/// Angles are kept as given, while Unity reads eulerAngles back as values from 0 to 360.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z) {
			return new Quaternion { eulerAngles = new Vector3 (x, y, z) };
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a);
		}
	}

	public static class LayerMask {
		static List<string> layers = new List<string> { "Default" };

		/// <summary>
		/// A name that is not yet known is added as a new layer here; Unity returns -1 for an
		/// undefined layer.
		/// </summary>
		public static int NameToLayer (string layerName) {
			if (!layers.Contains (layerName))
				layers.Add (layerName);
			return layers.IndexOf (layerName);
		}
	}

	public static class Physics2D {
		// True when an enabled box collider of an active object on a layer in the mask lies across
		// the segment from a to b.
		public static bool Linecast (Vector2 a, Vector2 b, int layerMask) {
			// Only box colliders are tested here and the result is a bool, while Unity's Linecast
			// tests every 2D collider shape and returns the hit.
			foreach (GameObject go in Engine.Objects ())
				foreach (BoxCollider2D box in go.components.OfType<BoxCollider2D> ())
					if (box.enabled && go.activeInHierarchy && (layerMask & 1 << go.layer) != 0 && Crosses (a, b, box))
						return true;
			return false;
		}

		static bool Crosses (Vector2 a, Vector2 b, BoxCollider2D box) {
			Vector2 centre = box.transform.position;
			float[] from = { a.x, a.y }, along = { b.x - a.x, b.y - a.y };
			float[] low = { centre.x - box.size.x / 2, centre.y - box.size.y / 2 };
			float[] high = { centre.x + box.size.x / 2, centre.y + box.size.y / 2 };
			float enter = 0, leave = 1;
			for (int i = 0; i < 2; i++) {
				if (along [i] == 0) {
					if (from [i] < low [i] || from [i] > high [i])
						return false;
					continue;
				}
				float t1 = (low [i] - from [i]) / along [i], t2 = (high [i] - from [i]) / along [i];
				enter = Math.Max (enter, Math.Min (t1, t2));
				leave = Math.Min (leave, Math.Max (t1, t2));
			}
			return enter <= leave;
		}
	}
}

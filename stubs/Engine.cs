// Stand-in for the Unity engine (UnityEngine), not Unity itself: objects, components, messages,
// Invoke and the scene life cycle that the scripts use, with the loop that the host in example/
// drives frame by frame. Only the members that the scripts, iTween and the host call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class HideInInspector : Attribute {
	}

	public class Object {
		public string name;
		internal bool isDestroyed;

		/// <summary>
		/// Takes effect at once, mid-frame; Unity defers destruction until after the current update
		/// loop.
		/// </summary>
		public static void Destroy (Object obj) {
			if (obj is GameObject) {
				((GameObject)obj).Remove ();
			} else {
				Component c = (Component)obj;
				c.isDestroyed = true;
				c.gameObject.components.Remove (c);
				if (c is MonoBehaviour)
					((MonoBehaviour)c).CancelInvoke ();
			}
		}

		public static void DontDestroyOnLoad (Object target) {
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool kept;
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && !isDestroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy)
				Changed (!was);
		}

		// Awake and OnEnable, or OnDisable, for this object and the children that follow it.
		internal void Changed (bool on) {
			foreach (Component c in components.ToArray ())
				if (c is MonoBehaviour)
					((MonoBehaviour)c).Activated (on);
			foreach (Transform child in transform.children.ToArray ())
				if (child.gameObject.active)
					child.gameObject.Changed (on);
		}

		internal void Remove () {
			foreach (Transform child in transform.children.ToArray ())
				child.gameObject.Remove ();
			isDestroyed = true;
			Engine.objects.Remove (this);
			Engine.invokes.RemoveAll (i => i.target.gameObject == this);
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T ();
			c.gameObject = this;
			c.name = name;
			components.Add (c);
			if (c is MonoBehaviour && activeInHierarchy)
				(c as MonoBehaviour).Activated (true);
			return c;
		}

		public T GetComponent<T> () where T : class {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public static GameObject Find (string name) {
			// Compares whole names only; Unity also accepts a slash path through the hierarchy.
			return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}

		public void SendMessage (string methodName) {
			Send (methodName, new object[0], SendMessageOptions.RequireReceiver);
		}

		public void SendMessage (string methodName, SendMessageOptions options) {
			Send (methodName, new object[0], options);
		}

		public void SendMessage (string methodName, object value) {
			Send (methodName, new object[] { value }, SendMessageOptions.RequireReceiver);
		}

		void Send (string methodName, object[] args, SendMessageOptions options) {
			bool received = false;
			foreach (Component c in components.ToArray ())
				if (c is MonoBehaviour && ((MonoBehaviour)c).Call (methodName, args))
					received = true;
			if (!received && options == SendMessageOptions.RequireReceiver)
				Engine.Error ("SendMessage " + methodName + " has no receiver! (" + name + ")");
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : class {
			return gameObject.GetComponent<T> ();
		}

		public void SendMessage (string methodName) {
			gameObject.SendMessage (methodName);
		}

		// The state that the host's show prints; null where there is none to show.
		public override string ToString () {
			// Unity's ToString gives the object's name and type; this stub returns null instead.
			return null;
		}
	}

	public class Behaviour : Component {
		bool on = true;

		public bool enabled {
			get { return on; }
			set {
				if (on == value)
					return;
				on = value;
				MonoBehaviour b = this as MonoBehaviour;
				if (b != null && b.awoken && gameObject.activeInHierarchy)
					b.Call (value ? "OnEnable" : "OnDisable", new object[0]);
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();

		public static void print (object message) {
			// Writes straight to the console; Unity routes print through its log.
			Console.WriteLine (message);
		}

		public void Invoke (string methodName, float time) {
			Engine.invokes.Add (new Engine.Pending { target = this, method = methodName, due = Engine.time + time });
		}

		public void CancelInvoke () {
			Engine.invokes.RemoveAll (i => i.target == this);
		}

		internal bool live { get { return !isDestroyed && enabled && gameObject.activeInHierarchy; } }

		internal void Activated (bool on) {
			if (Engine.loading)
				return;
			if (on && !awoken) {
				awoken = true;
				Call ("Awake", new object[0]);
			}
			if (enabled && !isDestroyed)
				Call (on ? "OnEnable" : "OnDisable", new object[0]);
		}

		// Calls the method of that name, whatever its access, as Unity's messages do. An exception
		// is logged and play goes on.
		internal bool Call (string methodName, object[] args) {
			string key = GetType ().FullName + "." + methodName + "/" + args.Length;
			MethodInfo m;
			if (!methods.TryGetValue (key, out m)) {
				for (Type t = GetType (); m == null && t != typeof (MonoBehaviour); t = t.BaseType)
					m = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault (x => x.Name == methodName && x.GetParameters ().Length == args.Length);
				methods [key] = m;
			}
			if (m == null)
				return false;
			try {
				m.Invoke (this, args);
			} catch (TargetInvocationException e) {
				Engine.Error (e.InnerException.GetType ().Name + ": " + e.InnerException.Message + " (" + GetType ().Name + "." + methodName + ")");
			}
			return true;
		}
	}

	// The player loop: builds scenes through the host, steps frames of 1/60 s simulated time and
	// runs Start, FixedUpdate, Update and Invoke in Unity's order.
	public static class Engine {
		internal class Pending {
			public MonoBehaviour target;
			public string method;
			public double due;
		}

		public static string[] levels;
		public static Action<string> build;
		public static int level;
		public static bool quit;
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Pending> invokes = new List<Pending> ();
		internal static double time, fixedTime;
		internal static bool loading, inFixedUpdate;
		internal static string next;

		public static IEnumerable<GameObject> Objects () {
			return objects.ToArray ();
		}

		public static void Reset () {
			foreach (GameObject go in objects.ToArray ())
				go.Remove ();
			invokes.Clear ();
			time = fixedTime = 0;
			Time.timeScale = 1;
			quit = false;
			next = null;
			Input.Clear ();
			Random.rng = new System.Random (0);
		}

		public static void Load (string name) {
			foreach (GameObject go in objects.ToArray ())
				if (!go.kept && go.transform.parent == null)
					go.Remove ();
			level = Array.IndexOf (levels, name);
			Console.WriteLine ("Loaded scene " + name);
			int first = objects.Count;
			loading = true;
			build (name);
			loading = false;
			foreach (GameObject go in objects.Skip (first).ToArray ())
				if (go.transform.parent == null && go.activeSelf)
					go.Changed (true);
		}

		public static void Frame () {
			Input.Next ();
			Time.deltaTime = Time.unscaledDeltaTime * Time.timeScale;
			time += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours ())
				if (!b.started && b.live) {
					b.started = true;
					b.Call ("Start", new object[0]);
				}
			for (inFixedUpdate = true; fixedTime + Time.fixedDeltaTime <= time + 1e-6; fixedTime += Time.fixedDeltaTime)
				Each ("FixedUpdate");
			inFixedUpdate = false;
			Each ("Update");
			foreach (Pending p in invokes.Where (i => i.due <= time + 1e-6).OrderBy (i => i.due).ToArray ())
				if (invokes.Remove (p))
					p.target.Call (p.method, new object[0]);
			if (next != null) {
				string name = next;
				next = null;
				Load (name);
			}
		}

		static MonoBehaviour[] Behaviours () {
			return objects.ToArray ().SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToArray ();
		}

		static void Each (string message) {
			foreach (MonoBehaviour b in Behaviours ())
				if (b.started && b.live)
					b.Call (message, new object[0]);
		}

		internal static void Error (string message) {
			Console.WriteLine ("Error: " + message);
		}
	}
}

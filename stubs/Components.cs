// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.EventSystems), not Unity
// itself: the components that the scripts use. Each keeps what it was last given, so a run can read
// it back; nothing is drawn, played or simulated. ToString gives the state that the host shows.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Transform : Component {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion rotation;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
			}
		}

		public Vector3 position {
			// Adds only the parent's position and ignores its rotation and scale. Unity's
			// Transform applies both, so the two agree only under unrotated, unscaled parents.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public void Rotate (Vector3 eulers) {
			rotation.eulerAngles = rotation.eulerAngles + eulers;
		}

		public Transform Find (string name) {
			// Matches the name of a direct child only; Unity also accepts a slash-separated path
			// to a deeper descendant.
			return children.FirstOrDefault (c => c.gameObject.name == name);
		}

		public Transform GetChild (int index) {
			return children [index];
		}
	}

	public class Sprite : Object {
	}

	public class AudioClip : Object {
	}

	public class Material : Object {
		public Color color = new Color (1, 1, 1);
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2> ();

		public Vector2 GetTextureOffset (string propertyName) {
			Vector2 offset;
			return offsets.TryGetValue (propertyName, out offset) ? offset : Vector2.zero;
		}

		public void SetTextureOffset (string propertyName, Vector2 offset) {
			offsets [propertyName] = offset;
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material ();
		public string sortingLayerName = "Default";

		/// <summary>
		/// Gives the same object as material. In Unity, reading material gives the renderer its own
		/// copy, so the two can differ there.
		/// </summary>
		public Material sharedMaterial {
			get { return material; }
			set { material = value; }
		}

		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }

		public override string ToString () {
			Vector2 offset = material.GetTextureOffset ("_MainTex");
			return "renderer " + (enabled ? "on" : "off") + " colour " + material.color
				+ (sortingLayerName == "Default" ? "" : " layer " + sortingLayerName) + (offset.y == 0 ? "" : " offset " + offset);
		}
	}

	public class MeshRenderer : Renderer {
	}

	public class TextMesh : Component {
		public string text = "";

		public override string ToString () {
			return "text \"" + text + "\"";
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying;

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}

		public override string ToString () {
			return "audio " + (isPlaying ? "playing " + (clip == null ? "" : clip.name) : "stopped");
		}
	}

	public class Animator : Behaviour {
		public string state;
		public Dictionary<string, object> parameters = new Dictionary<string, object> ();

		public void SetBool (string name, bool value) {
			parameters [name] = value;
		}

		public void SetFloat (string name, float value) {
			parameters [name] = value;
		}

		public void SetInteger (string name, int value) {
			parameters [name] = value;
		}

		public void Play (string stateName) {
			state = stateName;
		}

		public override string ToString () {
			return "animator" + (state == null ? "" : " " + state) + string.Concat (parameters.Select (p => " " + p.Key + "=" + p.Value));
		}
	}

	public class Animation : Behaviour {
		public string clip;

		/// <summary>
		/// Always returns true and keeps the name; Unity returns false when the component has no
		/// clip of that name.
		/// </summary>
		public bool Play (string animation) {
			clip = animation;
			return true;
		}

		public override string ToString () {
			return "animation " + clip;
		}
	}

	public class ParticleEmitter : Component {
		public bool emit;

		public override string ToString () {
			return "emit " + emit;
		}
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;

		public static Camera main {
			get {
				return Engine.Objects ().Where (o => o.tag == "MainCamera" && o.activeInHierarchy)
					.Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null && c.enabled);
			}
		}

		public override string ToString () {
			return "camera fov " + fieldOfView + " rotation " + transform.rotation.eulerAngles;
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;

		public override string ToString () {
			return "velocity " + velocity;
		}
	}

	// Holds state only: no gravity, motion or collision is simulated.
	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float gravityScale = 1;
		public float angularVelocity;
		public bool sleeping;

		public void AddForce (Vector2 force) {
			velocity = new Vector2 (velocity.x + force.x * Time.fixedDeltaTime, velocity.y + force.y * Time.fixedDeltaTime);
		}

		public void Sleep () {
			sleeping = true;
		}

		public void WakeUp () {
			sleeping = false;
		}

		public override string ToString () {
			return "velocity " + velocity + " gravity " + gravityScale + (sleeping ? " asleep" : "");
		}
	}

	public class Collider2D : Behaviour {
		public override string ToString () {
			return "collider " + (enabled ? "on" : "off");
		}
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2 (1, 1);
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";

		public override string ToString () {
			return "text \"" + text + "\"";
		}
	}

	public class Image : Behaviour {
		public Sprite sprite;
		public Color color = new Color (1, 1, 1);

		public override string ToString () {
			return "image " + (enabled ? "on" : "off") + (sprite == null ? "" : " " + sprite.name) + " colour " + color;
		}
	}

	public class Button : Behaviour {
		public bool interactable = true;

		public override string ToString () {
			return "button " + (interactable ? "interactable" : "not interactable");
		}
	}
}

namespace UnityEngine.EventSystems {

	public class BaseEventData {
		public BaseEventData (EventSystem eventSystem) {
		}
	}

	public class EventSystem : Behaviour {
		public GameObject currentSelectedGameObject;

		public void SetSelectedGameObject (GameObject selected, BaseEventData pointer) {
			currentSelectedGameObject = selected;
		}

		public override string ToString () {
			return "selected " + (currentSelectedGameObject == null ? "none" : currentSelectedGameObject.name);
		}
	}
}

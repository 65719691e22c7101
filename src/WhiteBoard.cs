using UnityEngine;

public class WhiteBoard : MonoBehaviour {

	void allowBackChange () {
		// Hides the white backdrop; the object stays findable for the next door.
		GetComponent<Renderer> ().enabled = false;
	}
}

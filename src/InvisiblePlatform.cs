/*
 * Blinks the mesh renderer in cycles: shown at 0.1 s, hidden at 0.3 s, shown at 0.4 s and hidden
 * at 0.5 s, then the cycle repeats after blinkDelay.
 */
using UnityEngine;

public class InvisiblePlatform : MonoBehaviour {

	bool on;
	float blinkDelay;

	void Start () {
		on = false;
		blinkRoutine ();
		// Each platform picks its own delay between 2.7 and 4.7 seconds.
		blinkDelay = Random.Range (2.7f, 4.7f);
	}

	void Update () {
	}

	void blinkRoutine () {
		Invoke ("appear", 0.1f);
		Invoke ("vanish", 0.3f);
		Invoke ("appear", 0.4f);
		Invoke ("vanish", 0.5f);
		Invoke ("blinkRoutine", blinkDelay);
	}

	void vanish () {
		GetComponent<MeshRenderer> ().enabled = false;
	}

	void appear () {
		GetComponent<MeshRenderer> ().enabled = true;
	}


}

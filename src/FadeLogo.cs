/*
 * Waits 1.5 seconds, then lowers the material's alpha by 0.05 each frame and loads PreMenu once it
 * reaches zero, which from a full alpha of 1 takes about 20 frames.
 */
using UnityEngine;

public class FadeLogo : MonoBehaviour {

	Color c;
	bool startFade;

	void Start () {
		startFade = false;
		c = GetComponent<Renderer>().material.color;
		Invoke ("fade", 1.5f);
	}

	void fade () {
		startFade = true;
	}

	void Update () {
		if (startFade) {
			c.a -= 0.05f;
			GetComponent<Renderer>().material.color = c;

			if (c.a <= 0f) {
				startFade = false;

				Application.LoadLevel ("PreMenu");
			}
		}
	}
}

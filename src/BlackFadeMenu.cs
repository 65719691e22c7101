/*
 * Fades this renderer's material towards opaque after startFade moves the object to local (0, 0,
 * 1), adding 0.05 alpha per frame, so from 0 it takes about 20 frames.
 */
using UnityEngine;

public class BlackFadeMenu : MonoBehaviour {

	Color c;
	bool fade;

	void Start () {
		fade = false;
		c = GetComponent<Renderer>().material.color;
	}

	void Update () {
		if (fade) {
			c.a += 0.05f;
			GetComponent<Renderer>().material.color = c;

			if (c.a >= 1f) {
				fade = false;
			}
		}
	}

	void startFade () {
		transform.localPosition = new Vector3 (0, 0, 1);
		fade = true;

	}
}

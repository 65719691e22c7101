/*
 * Randomly flickers this UI Image: each call shows one sprite, hides the image or moves it, then
 * reschedules itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class FilterTV : MonoBehaviour {

	public Sprite[] filter;

	void Start () {
		Invoke ("changeRandomFilter", 0.2f);
	}

	void changeRandomFilter () {
		// Range with int arguments excludes the upper bound, so rnd is 0 to 3; a 3 (one chance in
		// four) hides the image, so filter needs at least three sprites.
		int rnd = Random.Range (0, 4);
		if (rnd == 3) {
			GetComponent<Image> ().enabled = false;
		} else {
			GetComponent<Image> ().enabled = true;
			GetComponent<Image> ().sprite = filter [rnd];
		}
		float rndDelay = Random.Range (0f, 1f);
		// About one call in five waits up to a second; the rest come back within 0.2 seconds.
		if (rndDelay > 0.8f) {
			Invoke ("changeRandomFilter", Random.Range(0.02f, 1f));
		} else {
			Invoke ("changeRandomFilter", Random.Range(0f, 0.2f));
		}

		float rnd2 = Random.Range (0f, 1f);
		// About 30% of calls shift the image by up to 4 units on each axis.
		if (rnd2 > 0.7f) {
			float destination = Random.Range (-4f, 4f);
			float destination2 = Random.Range (-4f, 4f);
			gameObject.transform.localPosition = new Vector3 (destination, destination2, 1);
		} else {
			gameObject.transform.localPosition = new Vector3 (0, 0, 1);
		}
	}

	void Update () {
	}
}

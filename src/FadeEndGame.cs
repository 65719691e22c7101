/*
 * Tweens this object's alpha with iTween: to opaque over 3 seconds, back to clear over 3, or to
 * opaque over 1.
 */
using UnityEngine;

public class FadeEndGame : MonoBehaviour {

	public void fade () {
		iTween.FadeTo (gameObject, iTween.Hash ("a", 1, "time", 3));
	}

	public void fadeBack () {
		iTween.FadeTo (gameObject, iTween.Hash ("a", 0, "time", 3));
	}

	public void fadeFast () {
		iTween.FadeTo (gameObject, iTween.Hash ("a", 1, "time", 1));
	}
}

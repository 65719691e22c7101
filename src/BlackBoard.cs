using UnityEngine;

/// <summary>
/// Black screen over a door: the players freeze time before they send goBlack, so both fades run
/// on unscaled time.
/// </summary>
public class BlackBoard : MonoBehaviour {

	void goBlack () {
		iTween.FadeTo (gameObject, iTween.Hash ("a", 1, "time", 0.5f, "ignoretimescale", true, "onComplete", "movePlayer"));
	}

	void movePlayer () {
		GameObject.Find ("Player").SendMessage ("moveToNewPos");
		iTween.FadeTo (gameObject, iTween.Hash ("a", 0, "time", 0.5f, "ignoretimescale", true, "onComplete", "wakePlayer"));
	}

	void wakePlayer () {
		GameObject.Find ("Player").SendMessage ("WakeUp");
	}
}

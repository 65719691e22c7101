/*
 * Same life cycle as the blue piece, but for green: the flag is stored under the GameObject's
 * name, Awake hides a piece already taken, and hit counts the piece through the HUD, saves the
 * flag and deactivates the object after 1.5 seconds.
 */
using UnityEngine;

public class GreenPiece : MonoBehaviour {

	HUD gameHUD;
	bool destroyed;
	
	void Awake () {
		if (PlayerPrefs.GetInt (gameObject.name) == 1) {
			Destroy ();
		} else {
			gameHUD = GameObject.Find ("HUD").GetComponent<HUD> ();
			destroyed = false;
		}
	}
	
	void hit () {
		if (destroyed == false) {
			// The flag is set before the sound plays, so a repeated hit during the delay is
			// ignored.
			destroyed = true;
			playSound ();
			if (gameHUD != null)
				gameHUD.addGreen ();
			GetComponent<ParticleEmitter> ().emit = true;
			GetComponent<Collider2D>().enabled = false;
			transform.GetChild (0).gameObject.SetActive (false);
			PlayerPrefs.SetInt (gameObject.name, 1);
			Invoke ("Destroy", 1.5f);
		}	
	}

	void playSound () {
		if (PlayerPrefs.GetInt ("sound") == 0) {
			AudioSource s = GetComponent<AudioSource> ();		
			s.Play ();
		}
	}

	/// <summary>
	/// The class's own method: it deactivates the object rather than calling Object.Destroy.
	/// </summary>
	void Destroy () {
		gameObject.SetActive (false);
	}
}

/*
 * A collectible that reports itself to the HUD once when hit and then hides. Its collected flag is
 * stored in PlayerPrefs under the GameObject's own name, so Awake hides a piece that was already
 * taken. Otherwise hit plays the sound, counts the piece, disables its collider and first child,
 * saves the flag and deactivates the object 1.5 seconds later.
 */
using UnityEngine;

public class BluePiece : MonoBehaviour {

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
		// destroyed stops a second hit during the 1.5 second delay from counting the piece twice.
		if (destroyed == false) {
			playSound ();
			destroyed = true;
			if (gameHUD != null)
				gameHUD.addBlue ();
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
	/// This is the class's own Destroy, which only deactivates the object and does not remove it.
	/// </summary>
	void Destroy () {
		gameObject.SetActive (false);
	}
}

/*
 * A collectible. When hit, it plays its sound if sound is on, reports to the HUD when one exists,
 * emits particles, and disables its collider and first child. It records its object name in
 * PlayerPrefs, so Awake hides any piece already saved as collected.
 */
using UnityEngine;

public class RedPiece : MonoBehaviour {
	private HUD gameHUD;
	private bool destroyed;
	// Use this for initialization
	void Awake () {
		
		if (PlayerPrefs.GetInt (gameObject.name) == 1) {
			Destroy ();
		} else {
			gameHUD = GameObject.Find ("HUD").GetComponent<HUD> ();
			destroyed = false;
		}
	}
	
	void hit(){
		// destroyed blocks repeat hits during the 1.5 seconds before the object is hidden.
		if (!destroyed) {
			playSound ();
			destroyed = true;
			
			if (gameHUD != null) { //if is on a level, may be null for cards:
				gameHUD.addRed();
			}
			GetComponent<ParticleEmitter> ().emit = true;
			GetComponent<Collider2D>().enabled = false;
			transform.GetChild (0).gameObject.SetActive (false);
			PlayerPrefs.SetInt (gameObject.name, 1);
			Invoke ("Destroy", 1.5f);
		}
	}
	void playSound(){
		if (PlayerPrefs.GetInt ("sound") == 0) {
			AudioSource sound = GetComponent<AudioSource>();
			sound.Play();
		}
	}
	void Destroy(){
		gameObject.SetActive (false);
	}
}

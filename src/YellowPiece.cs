/*
 * A collectible whose collected state persists in PlayerPrefs under its object name. Awake hides
 * it at once if already collected. hit credits the HUD, plays effects and hides it 1.5 seconds
 * later.
 */
using UnityEngine;

public class YellowPiece : MonoBehaviour {

	HUD gameHUD;
	bool destroyed;

	void Awake() {
		if(PlayerPrefs.GetInt(gameObject.name) == 1) {
			Destroy();
		}else {
			gameHUD = GameObject.Find("HUD").GetComponent<HUD>();
			destroyed = false;
		}
	}
	
	void hit() {
		// The flag stops a second hit from counting the piece again during the delay.
		if(!destroyed) {
			destroyed = true;
			playSound();
			if(gameHUD != null) {
				gameHUD.addYellow();
			}
			GetComponent<ParticleEmitter>().emit = true;
			GetComponent<Collider2D>().enabled = false;
			transform.GetChild(0).gameObject.SetActive(false);
			PlayerPrefs.SetInt(gameObject.name, 1);
			Invoke("Destroy", 1.5f);
		}
	}

	void playSound() {
		// Sound plays only while the "sound" pref is 0, which is also its value when unset.
		if(PlayerPrefs.GetInt("sound") == 0) {
			AudioSource aux = GetComponent<AudioSource>();
			aux.Play();
		}
	}

	void Destroy() {
		gameObject.SetActive(false);
	}

}

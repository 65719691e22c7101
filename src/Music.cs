/*
 * Plays or stops this object's AudioSource and keeps the sound button sprite, both labels and the
 * "sound" PlayerPrefs key (0 for on, 1 for off) in step. Start applies the stored value, and the M
 * key or clickSound toggles it. RefreshMenuText only rewrites the labels from the stored key.
 */
using UnityEngine;
using UnityEngine.UI;

public class Music : MonoBehaviour {
	private bool soundOn;
	public Sprite image_soundOn;
	public Sprite image_soundOff;
	public GameObject b_sound;
	public Text t_sound;
	public Text t_sound_shadow;

	// Use this for initialization
	void Start () {
		// An unset key reads as 0, so music starts on by default.
		if (PlayerPrefs.GetInt ("sound") == 0) {
			turnMusicOn ();
		} else {
			turnMusicOff();
		}
	}

	public void RefreshMenuText(){
		if (PlayerPrefs.GetInt ("sound") == 0) {
			t_sound.text = "Sound: On";
			t_sound_shadow.text = "Sound: On";
		} else {
			t_sound.text = "Sound: Off";
			t_sound_shadow.text = "Sound: Off";
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.M)) {
			clickSound();
		}
		
	}
	
	void turnMusicOn(){
		GetComponent<AudioSource> ().Play ();
		soundOn = true;
		b_sound.GetComponent<Image> ().sprite = image_soundOn;
		t_sound.text = "Sound: On";
		t_sound_shadow.text = "Sound: On";
		PlayerPrefs.SetInt ("sound", 0);
	}
	
	void turnMusicOff () {
		GetComponent<AudioSource> ().Stop ();
		soundOn = false;
		b_sound.GetComponent<Image> ().sprite = image_soundOff;
		t_sound.text = "Sound: Off";
		t_sound_shadow.text = "Sound: Off";
		PlayerPrefs.SetInt ("sound",1);
	}
	
	public void clickSound(){
		if (soundOn) {
			turnMusicOff ();
		} else {
			turnMusicOn ();
		}
	}
}

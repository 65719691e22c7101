/*
 * Keeps the saved game state in PlayerPrefs and lives across scene loads. Awake writes the
 * starting snooze values on the first run, which it detects through firstBoot. resetGame returns
 * the progress keys to their start: three snoozes of 10 minutes, zeroed counts and flags, cleared
 * per-piece flags and a zeroed start time.
 */
using UnityEngine;

public class GameSettings : MonoBehaviour {

	void Awake () {
		// GetInt returns 0 for a missing key, so a fresh install takes this branch.
		if (PlayerPrefs.GetInt ("firstBoot") == 0) {
			saveInitialSettings ();
			PlayerPrefs.SetInt ("firstBoot", 1);
		} else {
			loadSettings ();
		}
		// Passing the component still keeps its whole GameObject alive across scene loads.
		DontDestroyOnLoad (this);
	}

	void saveInitialSettings () {
		PlayerPrefs.SetInt ("askForReview", 1);
		PlayerPrefs.SetInt ("snoozeCount", 3);
		PlayerPrefs.SetInt ("onSnooze", 0);
		PlayerPrefs.SetInt ("snoozeMinutes", 10);
	}

	void loadSettings () {
		PlayerPrefs.SetInt ("askForReview", 0);
	}

	public void resetGame () {
		PlayerPrefs.SetInt ("snoozeCount", 3);
		PlayerPrefs.SetInt ("onSnooze", 0);
		PlayerPrefs.SetInt ("snoozeMinutes", 10);
		PlayerPrefs.SetInt ("blueCount", 0);
		PlayerPrefs.SetInt ("redCount", 0);
		PlayerPrefs.SetInt ("greenCount", 0);
		PlayerPrefs.SetInt ("yellowCount", 0);
		PlayerPrefs.SetInt ("BlueComplete", 0);
		PlayerPrefs.SetInt ("GreenComplete", 0);
		PlayerPrefs.SetInt ("RedComplete", 0);
		PlayerPrefs.SetInt ("YellowComplete", 0);
		PlayerPrefs.SetInt ("BlueText", 0);
		PlayerPrefs.SetInt ("GreenText", 0);
		PlayerPrefs.SetInt ("RedText", 0);
		PlayerPrefs.SetInt ("YellowText", 0);
		PlayerPrefs.SetInt ("redText", 0);
		PlayerPrefs.SetInt ("blueText", 0);
		PlayerPrefs.SetInt ("greenText", 0);
		PlayerPrefs.SetInt ("yellowText", 0);
		PlayerPrefs.SetInt ("textIndex", 0);
		string pref;
		// Clears the collected flags for pieces named Blue1 to Blue100. The piece scripts store
		// their flag under their GameObject's name, so a piece named any other way keeps its flag.
		for (int i = 1; i <= 100; i++) {
			pref = "Blue" + i.ToString ();
			PlayerPrefs.SetInt (pref, 0);
		}
		for (int i = 1; i <= 100; i++) {
			pref = "Green" + i.ToString ();
			PlayerPrefs.SetInt (pref, 0);
		}
		for (int i = 1; i <= 100; i++) {
			pref = "Yellow" + i.ToString ();
			PlayerPrefs.SetInt (pref, 0);
		}
		for (int i = 1; i <= 100; i++) {
			pref = "Red" + i.ToString ();
			PlayerPrefs.SetInt (pref, 0);
		}
		PlayerPrefs.SetInt ("hour", 0);
		PlayerPrefs.SetInt ("minute", 0);
		// Note the capital S, as PlayGame and Clock spell it.
		PlayerPrefs.SetInt ("Second", 0);
		PlayerPrefs.SetInt ("day", 0);
		PlayerPrefs.SetInt ("month", 0);
		PlayerPrefs.SetInt ("year", 0);
		// TimeExpired at 0 stops Clock's Start from going straight to the out-of-time sequence.
		PlayerPrefs.SetInt ("FirstPlay", 0);
		PlayerPrefs.SetInt ("TimeExpired", 0); 
	}
}

/*
 * Shows the remaining play time as hours*minutes on this TextMesh and runs the out-of-time
 * sequence when it runs out. Start reads the snooze state from PlayerPrefs and takes one of three
 * paths: the out-of-time sequence after 3 seconds, a fixed display, or the updateClock loop, which
 * reschedules itself every 60 seconds. In normal play the time left is 7:59 minus the time since
 * the saved start; on snooze it counts down the stored snoozeMinutes instead. outOfTime fades the
 * screen, stops the player and sounds the alarm, and bringAlarm then shows the buttons whose
 * handlers snooze or reset the game.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class Clock : MonoBehaviour {

	int minute;
	string m;
	DateTime lastDate;
	DateTime newDate;
	bool onSnooze;
	int snoozeMinutes;
	int snoozeCount;
	public GameObject fade;
	public GameObject[] screenOutOfTime = new GameObject[6];
	public AudioClip alarmSound;
	/// <summary>
	/// Label for the snooze button, chosen by system language in Start.
	/// </summary>
	string textSnooze;

	void Start () {
		if (Application.systemLanguage == SystemLanguage.Portuguese) {
			textSnooze = "Soneca";
		} else if (Application.systemLanguage == SystemLanguage.Spanish) {
			textSnooze = "Dormitar";
		} else {
			textSnooze = "Snooze";
		}

		snoozeCount = PlayerPrefs.GetInt ("snoozeCount");
		// Falls back to 10 when the key has never been written.
		snoozeMinutes = PlayerPrefs.GetInt ("snoozeMinutes", 10);

		if (PlayerPrefs.GetInt ("onSnooze") == 1) {
			onSnooze = true;
		} else {
			onSnooze = false;
		}

		// An expired game jumps straight to the end only when it is not on snooze; a reload after
		// snoozeClicked takes the updateClock path.
		if (PlayerPrefs.GetInt ("TimeExpired") == 1 && !onSnooze) {
			Invoke ("outOfTime", 3f);
		} else if (PlayerPrefs.GetInt ("sleepingPills") == 1) {
			fixedClock ();
		} else {
			Invoke ("updateClock", 1f);
		}
		
	}

	void sendTimeStat () {
	}

	public void checkSound () {
		if (PlayerPrefs.GetInt ("sound") == 0) {
			AudioSource s = GetComponent<AudioSource> ();		
			s.Play ();
		}
	}

	void fixedClock () {
		gameObject.GetComponent<TextMesh>().text = "9*99";
	}

	void updateClock () {
		string h;
		if (onSnooze) {
			// The count is saved on every call, so a reload resumes it. Example: a stored 10
			// becomes 9 and shows 0*09; once it drops below 0, the alarm fires.
			snoozeMinutes--;
			h = "0";
			minute = snoozeMinutes;
			if (minute < 10) {
				m = "0" + minute.ToString ();
			} else {
				m = minute.ToString ();
			}
			PlayerPrefs.SetInt ("snoozeMinutes", snoozeMinutes);

			if (snoozeMinutes < 0) {
				outOfTime ();
			}
		} else {
		// Builds the start time from saved parts, as PlayGame stored them.
		lastDate = new DateTime (PlayerPrefs.GetInt ("year"), PlayerPrefs.GetInt ("month"), PlayerPrefs.GetInt ("day"),
		                         PlayerPrefs.GetInt ("hour"), PlayerPrefs.GetInt ("minute"), PlayerPrefs.GetInt ("Second"));
		newDate = new DateTime (DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
		                        DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
		TimeSpan difference = newDate - lastDate;
		// Example: 1 h 15 min after the start gives h = 6 and minute = 44, shown as 6*44.
		h = (7 - difference.Hours).ToString ();
		minute = 59 - difference.Minutes;
		if (minute < 10) {
			m = "0" + minute.ToString ();
		} else {
			m = minute.ToString ();
		}
		
		// Fires once 7 h 59 min or more have passed (both parts at or below zero), or as soon as
		// the hours part goes negative.
		if ((7 - difference.Hours <= 0 && 59 - difference.Minutes <= 0) || 7 - difference.Hours <= -1) {
			outOfTime ();
		}

		}
		gameObject.GetComponent<TextMesh>().text = h + "*" + m;	
		Invoke ("updateClock", 60f);
	}

	/// <summary>
	/// Slot 0 of screenOutOfTime is faded in through its Animator. Invoke runs on scaled time, so
	/// timeScale is set to 1 for bringAlarm to fire after 2.5 seconds.
	/// </summary>
	void outOfTime () {
		fade.SetActive (true);
		fade.GetComponent<FadeEndGame> ().fadeFast ();
		screenOutOfTime [0].SetActive (true);
		screenOutOfTime [0].GetComponent<Animator> ().SetInteger ("fade", 1);
		GameObject.Find ("Player").SendMessage ("stop");
		// A stored sound value of 0 means audio is on, as in the other files here; the alarm clip
		// replaces this source's clip.
		if (PlayerPrefs.GetInt ("sound") == 0) {
			AudioSource s = GetComponent<AudioSource> ();
			s.clip = alarmSound;
			s.Play ();
		}
		Time.timeScale = 1;
		Invoke ("bringAlarm", 2.5f);
	}

	/// <summary>
	/// Shows slots 1, 2, 4 and 5, and clears the saved snooze so that a reload does not resume it.
	/// Slot 2 is the snooze button: it shows the remaining count, or is made non-interactive when
	/// the count is 0.
	/// </summary>
	void bringAlarm () {
		fade.GetComponent<FadeEndGame> ().fadeBack ();
		Time.timeScale = 1;
		screenOutOfTime [1].SetActive (true);
		screenOutOfTime [2].SetActive (true);
		screenOutOfTime [4].SetActive (true);
		screenOutOfTime [5].SetActive (true);
		PlayerPrefs.SetInt ("onSnooze", 0);
		PlayerPrefs.SetInt ("snoozeMinutes", 0);
		if (snoozeCount > 0) {
			screenOutOfTime [2].transform.Find ("t_snoozeCount").GetComponent<Text> ().text = textSnooze + " (" + snoozeCount.ToString () + ")";
		} else {
			screenOutOfTime [2].GetComponent<Button> ().interactable = false;
			screenOutOfTime [2].transform.Find ("t_snoozeCount").GetComponent<Text> ().text = textSnooze + " (0)";
		}
		// Sent by name with the default options, so buttonsManager must have a lockBack method or
		// Unity logs an error.
		GameObject.Find ("buttonsManager").SendMessage ("lockBack");
	}

	/// <summary>
	/// Uses up one snooze, stores a fresh 10 minutes and reloads the current scene; Start then sees
	/// onSnooze and counts those minutes down.
	/// </summary>
	public void snoozeClicked () {
		onSnooze = true;
		snoozeCount--;
		PlayerPrefs.SetInt ("snoozeCount", snoozeCount);
		PlayerPrefs.SetInt ("onSnooze", 1);
		PlayerPrefs.SetInt ("snoozeMinutes", 10);
		Application.LoadLevel (Application.loadedLevel);
	}

	public void sleepingPillsClicked () {
	}

	public void wakeUpClicked () {
		resetGame ();
	}

	/// <summary>
	/// Clears saved progress through the GameSettings object, which persists across loads, before
	/// opening the menu.
	/// </summary>
	void resetGame () {
		GameObject.Find ("Settings").GetComponent<GameSettings> ().resetGame ();
		Application.LoadLevel ("LoadMenu");
	}

	
}

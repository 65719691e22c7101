using UnityEngine;
using System;

/// <summary>
/// Play button: checks how long since the stored time, then loads Level after a one second fade.
/// </summary>
public class PlayGame : MonoBehaviour {
	private bool firstPlay;
	private DateTime lastDate;
	private DateTime newDate;
	
	// Use this for initialization
	void Start () {
		// A missing key reads as 0, so first play is assumed until saveTime stores 1.
		if (PlayerPrefs.GetInt ("FirstPlay") == 0) {
			firstPlay = true;
		} else firstPlay = false;
	}

	void click(){
		//check day:
		GameObject.Find ("QuadBlack").SendMessage ("startFade"); //Fade the BlackQuad

		// With sleeping pills set to 1 the stored time is neither checked nor renewed.
		if (PlayerPrefs.GetInt ("sleepingPills") == 1) {
			//if the sleeping pills have been activated:
			//don't change time
		}
		else if(PlayerPrefs.GetInt("onSnooze") ==1){
			resetAndRestart();
		}
		else
		if (firstPlay) {
			//register time:
			saveTime ();
		} else {
			//calculate Difference:
			//old stored date:
			lastDate = new DateTime (PlayerPrefs.GetInt ("year"), PlayerPrefs.GetInt ("month"), PlayerPrefs.GetInt ("day"), 
				                             PlayerPrefs.GetInt ("hour"), PlayerPrefs.GetInt ("minute"), PlayerPrefs.GetInt ("Second"));
			//current time:
			newDate = new DateTime (DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
			//calculates difference:
			TimeSpan interval = newDate - lastDate;

			// Stored hour before any offset; the later checks compare it with the current hour
			// only.
			int hourLast = PlayerPrefs.GetInt("hour");
			//> 1 day since moment recoded
			if (interval.Days > 1 || interval.Days < 0) {
				resetAndRestart ();
			} else if (interval.Days == 1) {

				//compare time:
				//hours passed without playing
				if (DateTime.Now.Hour >= hourLast){
					//went to sleep AFTER the time to wake up
					resetAndRestart ();
				}
				else{
					//went to sleep BEFORE the time to wake up
					if(hourLast <=16){
						//needs to sleep 8 hours:
						resetAndRestart(); }
					else{
						// For example a stored hour of 20 becomes 28, then 4, so playing at 4 or
						// later the next day expires it.
						hourLast += 8;
						if (hourLast > 24)
							hourLast -= 24;
					}
					if (DateTime.Now.Hour >= hourLast) {
						resetAndRestart ();
					}
				}
			} else if (interval.Days == 0) {
				//wait another 8 hours:
				hourLast += 8;
				// Same day: for example stored hour 10 expires only when the current hour is above
				// 18.
				if (DateTime.Now.Hour > hourLast && hourLast <= 24) {
					resetAndRestart ();
				}
			}
		}

		GameObject.Find("Player").SendMessage("stop", SendMessageOptions.DontRequireReceiver);
		// Load is delayed one second to let the black quad fade finish.
		Invoke ("load", 1f);
	}
	void resetAndRestart(){
		// Only sets the flags; the stored time is not renewed here.
		PlayerPrefs.SetInt ("TimeExpired", 1);
		PlayerPrefs.SetInt ("onSnooze", 0);
	}
	void load(){
		Application.LoadLevel ("Level");
	}
	/// <summary>
	/// Saved fields must match the keys read back in click, including the capital in Second.
	/// </summary>
	void saveTime(){
		PlayerPrefs.SetInt ("hour", DateTime.Now.Hour);
		PlayerPrefs.SetInt ("minute", DateTime.Now.Minute);
		PlayerPrefs.SetInt ("Second", DateTime.Now.Second);
		PlayerPrefs.SetInt ("day", DateTime.Now.Day);
		PlayerPrefs.SetInt ("month", DateTime.Now.Month);
		PlayerPrefs.SetInt ("year", DateTime.Now.Year);
		PlayerPrefs.SetInt ("FirstPlay", 1);
	}
}

using UnityEngine;

/// <summary>
/// Resets time scale, then loads the Menu scene after a fixed 1.5 second delay.
/// </summary>
public class LoadMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// A scene entered from a paused game would otherwise keep timeScale 0, and Invoke would
		// never fire.
		Time.timeScale = 1;
		Invoke ("load", 1.5f);
	}
	
	void load(){
		Application.LoadLevel ("Menu");
	}
}

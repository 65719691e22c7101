/*
 * Reverses the slowdown: unlocks jumps, moves the text back 500 on z, restores time and saves its
 * color key as 1.
 */
using UnityEngine;

public class SpeedTime : MonoBehaviour {
	
	public string color;
	public GameObject textColor;
	public GameObject exitHub;

	// Use this for initialization
	void Start () {
	
	}

	void eventActive(){
		GameObject.Find("Player").GetComponent<PlayerControl>().jumpLocked = false;
		textColor.transform.localPosition += new Vector3(0,0,-500);
		Time.timeScale = 1;
		PlayerPrefs.SetInt(color, 1);
		// exitHub is hidden only when all four color keys are 1.
		if(PlayerPrefs.GetInt("redText") == 1 && PlayerPrefs.GetInt("blueText") == 1 
			&& PlayerPrefs.GetInt("greenText") == 1 && PlayerPrefs.GetInt("yellowText") == 1){
			exitHub.SetActive(false);
		}
	}
}

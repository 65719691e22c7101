/*
 * When its event fires, shows the level text, locks the player's jumps, moves the color text and
 * halves game speed.
 */
using UnityEngine;

public class SlowTime : MonoBehaviour {
	
	public GameObject textColor;
	public Vector3 targetPos;
	public GameObject textLevel;

	// Use this for initialization
	void Start () {
	
	}

	void eventActive(){
		textLevel.SetActive(true);
		GameObject.Find("Player").GetComponent<PlayerControl>().jumpLocked = true;
		textColor.transform.localPosition = targetPos;
		Time.timeScale = 0.5f;
	}
}

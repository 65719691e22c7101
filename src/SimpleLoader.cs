/*
 * Restores normal time, then loads sceneToLoad after delay seconds.
 */
using UnityEngine;

public class SimpleLoader : MonoBehaviour {
	
	public string sceneToLoad;
	public int delay;

	void Start () {
		Time.timeScale = 1;
		Invoke ("Load", delay);
	}

	void Load(){
		Application.LoadLevel(sceneToLoad);
	}
}

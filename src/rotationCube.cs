using UnityEngine;

public class rotationCube : MonoBehaviour {
	bool rotate;
	
	void Start(){
		//only rotate the cubes if not on iPhone 3GS (too slow):
		if (PlayerPrefs.GetInt ("noAds") == 1 || SystemInfo.systemMemorySize > 1024)
			rotate = true;
		else
			rotate = false;
	}
	void Update () {
		// Skips rotation while off screen or when the game is paused or slowed.
		if (rotate && GetComponent<Renderer>().isVisible && Time.timeScale == 1)
			transform.Rotate (Vector3.up * Time.deltaTime * 50);
	}
}

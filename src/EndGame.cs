/*
 * Stops the player's fall, zooms in the main camera, asks t_time for its stats, then destroys
 * itself so it fires only once.
 */
using UnityEngine;

public class EndGame : MonoBehaviour {
	
	void eventActive () {
		GameObject.Find ("Player").SendMessage ("stopFall");
		Camera.main.SendMessage ("zoomIn");
		GameObject.Find ("t_time").SendMessage ("sendTimeStat", SendMessageOptions.DontRequireReceiver);
		Destroy (gameObject);
	}
}

/*
 * Resets saved progress through the Settings object, then loads the LoadMenu scene.
 */
using UnityEngine;

public class EndGame2 : MonoBehaviour {
	
	void eventActive () {
		GameObject.Find ("Settings").GetComponent<GameSettings> ().resetGame ();
		Application.LoadLevel ("LoadMenu");
	}
}

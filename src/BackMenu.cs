/*
 * Moves the object named Player to the fixed position (-36, 45, 0) whenever click runs.
 */
using UnityEngine;

public class BackMenu : MonoBehaviour {
	
	void click () {
		GameObject.Find("Player").transform.position = new Vector3 (-36f, 45f, 0f);
	}
}

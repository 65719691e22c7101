/*
 * Moves the object named Player to the fixed position (-30, -17, 0) when click runs.
 */
using UnityEngine;

public class RemoveAds : MonoBehaviour {

	void click () {
		GameObject.Find("Player").transform.position = new Vector3(-30,-17,0);
	}

}

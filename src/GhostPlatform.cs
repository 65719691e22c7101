/*
 * Enables the 2D box collider once the PlayerPrefs flag named by condition reads 1, checking again
 * on every enable. After that, solid stays true and the checks stop.
 */
using UnityEngine;

public class GhostPlatform : MonoBehaviour {

	public string condition;
	bool solid;
	
	void Start () {
		if (PlayerPrefs.GetInt (condition) == 1) {
			solid = true;
		} else {
			solid = false;
		}
	}

	void OnEnable () {
		if (!solid) {
			if (PlayerPrefs.GetInt (condition) == 1) {
				GetComponent<BoxCollider2D> ().enabled = true;
				solid = true;
			} else {
				GetComponent<BoxCollider2D> ().enabled = false;
			}
		}
	}

}

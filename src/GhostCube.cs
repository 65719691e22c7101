/*
 * Each time the object is enabled, switches it to matDefault if the PlayerPrefs flag named by
 * condition is 1.
 */
using UnityEngine;

public class GhostCube : MonoBehaviour {
	
	public Material matDefault;
	public string condition;
	
	void OnEnable () {
		if (PlayerPrefs.GetInt (condition) == 1)
			GetComponent<MeshRenderer> ().material = matDefault;
	}
}

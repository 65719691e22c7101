/*
 * Swaps which of two backdrops is active: setPrimary shows primary, setSecondary shows secondary.
 */
using UnityEngine;

public class Background : MonoBehaviour {

	public GameObject primary;
	public GameObject secondary;

	void setPrimary () {
		primary.SetActive (true);
		secondary.SetActive (false);
	}

	void setSecondary () {
		secondary.SetActive (true);
		primary.SetActive (false);
	}
}

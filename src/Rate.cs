/*
 * Opens a fixed web address in the system browser when click runs.
 */
using UnityEngine;

public class Rate : MonoBehaviour {

	void click () {
		Application.OpenURL ("https://twitter.com/example_dev");
	}

}

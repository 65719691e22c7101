/*
 * A button handler that opens a fixed download page in the system browser.
 */
using UnityEngine;

public class MoreGames : MonoBehaviour {

	public void click () {
		Application.OpenURL ("https://devblog.example/download-links/");
	}

}

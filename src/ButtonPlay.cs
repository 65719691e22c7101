/*
 * Loads the scene named Level whenever click is called.
 */
using UnityEngine;

public class ButtonPlay : MonoBehaviour {

	void click () {

		Application.LoadLevel ("Level");

	}
}

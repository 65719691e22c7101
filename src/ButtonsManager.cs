using UnityEngine;
using UnityEngine.UI;

public class ButtonsManager : MonoBehaviour {

	public Button backButton;

	void lockBack () {
		// The alarm screen can't be left through the back-to-menu button.
		backButton.interactable = false;
	}
}

using UnityEngine;

public class Door : MonoBehaviour {

	public Vector2 targetPos;

	void requestPosition () {
		// Passes this door's destination to the player.
		GameObject.Find ("Player").GetComponent<PlayerControl>().getTargetPos (targetPos);
	}
}

/*
 * Hands targetPos to the Player's PlayerControl through getTargetPos, or moves the Player there
 * directly with teleportTo.
 */
using UnityEngine;

public class Door : MonoBehaviour {

	public Vector2 targetPos;

	void doorPosition () {
		GameObject.Find ("Player").GetComponent<PlayerControl>().getTargetPos (targetPos);
	}

	void teleportTo () {
		GameObject.Find ("Player").transform.position = targetPos;
	}
}

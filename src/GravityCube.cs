/*
 * Each frame sets the rigidbody's velocity from device tilt: acceleration times frame time times
 * 70. gravityShift and gravityShiftLeft call each other every 3 seconds, each setting a unit
 * velocity.
 */
using UnityEngine;

public class GravityCube : MonoBehaviour {

	Vector3 gravity = new Vector3 (0, -1, 0);

	void Start () {
	}

	void Update () {
		GetComponent<Rigidbody>().velocity = new Vector3(Input.acceleration.x * Time.deltaTime * 70f, Input.acceleration.y * Time.deltaTime * 70f , 0);
	}

	void gravityShift () {
		// Negating the (-1, 0, 0) left by gravityShiftLeft gives (1, 0, 0).
		gravity = -gravity;
		GetComponent<Rigidbody>().velocity = gravity;
		Invoke ("gravityShiftLeft", 3f);
	}

	void gravityShiftLeft () {
		gravity = new Vector3 (-1, 0, 0);
		GetComponent<Rigidbody>().velocity = gravity;
		Invoke ("gravityShift", 3f);
	}
	
}

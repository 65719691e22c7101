using UnityEngine;

public class SimpleRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns about one degree per second around z, independent of frame rate.
		transform.Rotate(new Vector3(0, 0, Time.deltaTime));
	}
}

using UnityEngine;

public class WhiteFadeMenu : MonoBehaviour {

	Color c;

	// Use this for initialization
	void Start () {
		c = GetComponent<Renderer>().material.color;
	}
	
	// Update is called once per frame
	void Update () {
		// Alpha drops 0.05 per frame, so from 1 the overlay is gone after 20 frames.
		c.a -= 0.05f;
		GetComponent<Renderer>().material.color = c;

		if(c.a <= 0){
			Destroy(gameObject);
		}
	}
}

using UnityEngine;

public class MovingBackground : MonoBehaviour {

	private Transform myTransform;
	// Use this for initialization
	void Start () {
		myTransform = gameObject.transform;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Scrolls left at 2 units per second in world space, but the wrap test and reset use local
		// position.
		myTransform.position -= new Vector3(2*Time.deltaTime,0,0);
		if(myTransform.localPosition.x <= -60){
			// Once x reaches -60 it jumps back to 26, a loop span of 86 units, also resetting y
			// and z.
			myTransform.localPosition = new Vector3(26,0,15);
		}
	}
}

using UnityEngine;

/// <summary>
/// Debug probe for gamepad mapping: every button and axis only prints its name or value, nothing
/// else reacts to input here.
/// </summary>
public class JoystickInput : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {		
			// actions:
		if(Input.GetKeyDown("joystick button 3")){ print ("triangulo");}  //triangle	
		if(Input.GetKeyDown("joystick button 2")){ print ("bola");}  //circle
		if(Input.GetKeyDown("joystick button 1")){ print ("X");}  //x button
		// Square and all buttons below use GetKey, so they print every frame while held, unlike
		// the three above which print once per press.
		if(Input.GetKey("joystick button 0")){ print ("Square");}	//square
		
			//lt and rt:
		if(Input.GetKey("joystick button 4")){ print ("L1");}  //L1
		if(Input.GetKey("joystick button 5")){ print ("R1");}	//R1
		if(Input.GetKey("joystick button 6")){ print ("L2");} //L2
		if(Input.GetKey("joystick button 7")){ print ("R2");}	//R2
		
			//others:
		if(Input.GetKey("joystick button 8")){ print ("share");}  //share
		if(Input.GetKey("joystick button 9")){ print ("options");}  //options
		
			//DPAD analog:
		if (Input.GetAxis("R2") != 0) {print ("R2");}		//r2
		if (Input.GetAxis("L2") != 0) {print ("L2");} 		//L2
		// DpadX, DpadY, L2 and R2 are custom axes, so each must exist in the Input Manager or
		// GetAxis throws.
		if (Input.GetAxis("DpadX") != 0) {print (Input.GetAxis ("DpadX"));}		//DpadX
		if (Input.GetAxis("DpadY") != 0) {print (Input.GetAxis ("DpadY"));}		//DpadY
		
			//DPAD digital:  (no need for UTILITY mapping)
		if (Input.GetAxis("Horizontal") != 0) {print ("horizontal");}	 //"Horizontal"  
		if (Input.GetAxis("Vertical") != 0) {print ("vertical");}	 //"Vertical"  
		
	}
}

/*
 * Drives camera distortion effects and the end-of-game sequence for the main camera.
 * applyRandomEffect picks one of twelve mixes of field-of-view change, roll rotation, reset and
 * off-camera toggle. toggleOffCamera keeps the offcamera object, b_offcamera and the blue
 * background in step. zoomIn starts the ending: it narrows the view, shows the end texts, and
 * schedules a fade and a repeating zoom-out that loads the LoadMenu scene.
 */
using UnityEngine;

public class MainCameraEffects : MonoBehaviour {
	public GameObject offcamera;
	private bool b_offcamera;
	private int defaultFOV = 16;
	public GameObject textEnd1;
	public GameObject textEnd2;
	public GameObject whitePanel;
	private int countEffect;
	public GameObject blueBackground;
	public GameObject enviroment;


	// Use this for initialization
	void Start () {
		offcamera.SetActive(false);
		b_offcamera = false;
	}
	
	void applyRandomEffect(){
		// The integer Random.Range excludes its upper bound, so random is 0 to 11, one value per
		// case below.
		int random = Random.Range (0,12);
		countEffect++;
		
		switch(random){
		case 0: randomFOV(); break;
		case 1: toggleOffCamera();break;
		case 2: lightCameraShift(); break;
		case 3: resetVals(); break;
		case 4: heavyCameraShift(); break;
		case 5: randomFOV (); lightCameraShift();break;
		case 6: randomFOV (); heavyCameraShift();break;
		case 7: resetVals(); break;
		case 8: randomFOV (); lightCameraShift(); toggleOffCamera(); break;
		case 9: randomFOV (); heavyCameraShift(); toggleOffCamera(); break;
		case 10: randomFOV (); lightCameraShift(); break;
		case 11: resetVals(); lightCameraShift(); break;
		}
		
		// countEffect never resets, so from the twelfth effect on, every call has a 3 in 10 chance
		// (values 0, 1 or 2 out of 0 to 9) of sending changeCam, which toggles the off camera
		// again.
		if(countEffect >= 12){
			if(Random.Range (0,10) < 3){ SendMessage("changeCam"); } }
		
	}
	
	
	void activateBlueBackground(){
		blueBackground.SetActive(true);
		enviroment.SetActive(false);
	}
	void hideBlueBackground(){
		blueBackground.SetActive(false);
		enviroment.SetActive(true);
	}

	void resetVals(){
			Camera.main.fieldOfView = defaultFOV;
			Camera.main.transform.rotation = Quaternion.Euler(0,0,0);
			offcamera.SetActive(false);
			b_offcamera = false;
			hideBlueBackground();
	}
	void randomFOV(){
		// Field of view becomes a whole number from 14 to 29 degrees.
		int random = Random.Range(14,30);
		Camera.main.fieldOfView = random;
	}
	void heavyCameraShift(){
		// Roll around z is 0 to 359 degrees.
		int random = Random.Range(0,360);
		Camera.main.transform.rotation = Quaternion.Euler(0,0,random);
	}
	void lightCameraShift(){
		// A small roll of -5 to 4 degrees.
		int random = Random.Range(-5,5);
		Camera.main.transform.rotation = Quaternion.Euler(0,0,random);
	}
	void toggleOffCamera(){
		// b_offcamera mirrors whether offcamera is active; resetVals and zoomIn also clear both,
		// so any new path must set the two together.
		if(b_offcamera){
			
			offcamera.SetActive(false);
			b_offcamera = false;
			hideBlueBackground();
			return;
		}
		else{
			offcamera.SetActive(true);
			b_offcamera = true;
			activateBlueBackground();
			return;
		}
	}
	void correctMainCamera(){
		resetVals();
	}
	void changeCam(){
		toggleOffCamera();
	}
	//ENDGAME
	void zoomIn(){
		Camera.main.fieldOfView = 5;
		offcamera.SetActive(false);
		b_offcamera = false;
		//Bring the Upper Text
		textEnd1.SetActive(true);
		textEnd2.SetActive(true);
		//Fade In the White Panel
		whitePanel.SetActive (true);
		//Fade out the white panel and zoomOut:
		Invoke ("fade", 20);
		// finalZoom waits a further 2 seconds, so zooming out starts about 5 seconds in, while the
		// fade comes at 20 seconds.
		Invoke ("finalZoom", 3);
		
	}
	void fade(){
		whitePanel.SendMessage("fade");
	}
	void finalZoom(){
		Invoke ("increaseZoom", 2);
	}
	void increaseZoom(){
		// Reschedules itself every 2 seconds; starting from 5, adding 8 per step gives 109 after
		// 13 steps and 117 after 14, which triggers the reset and scene load.
		Camera.main.fieldOfView += 8;
		Invoke ("increaseZoom", 2);
		if(Camera.main.fieldOfView >= 115){
			// Needs an object named "Settings" with a GameSettings component; resetGame runs
			// before the scene change.
			GameObject.Find ("Settings").GetComponent<GameSettings>().resetGame();
			Application.LoadLevel("LoadMenu");
		}
		
	}
}

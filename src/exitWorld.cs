/*
 * Chooses one of four x positions at height posy for the player: the first on the first call, then
 * a random one. It then sends the position through getTargetPos or places the player there
 * directly. Each choice also activates turnOn after 0.1 seconds and deactivates turnOff after 0.4
 * seconds, when each is set.
 */
using UnityEngine;

public class exitWorld : MonoBehaviour {
	
	public int posx1, posx2, posx3, posx4, posy;
	private Vector2 targetPos;
	private bool first;
	public GameObject turnOff;
	public GameObject turnOn;
	
	// Use this for initialization
	void Start () {
		first = true;
	}
	
	void randomPos(){
		// The integer range gives 0 to 3, one value per case.
		int pos = Random.Range(0,4);
		if (first){
			pos = 0;
			first = false;
		}
		switch (pos) {
		case 0: targetPos = new Vector2(posx1,posy); break;
		case 1: targetPos = new Vector2(posx2,posy); break;
		case 2: targetPos = new Vector2(posx3,posy); break;
		case 3: targetPos = new Vector2(posx4,posy); break;
		}
		Invoke("DeactivateWorld", 0.4f);
		Invoke("ActivateWorld", 0.1f);
	}
	void ActivateWorld(){
		if(turnOn != null){
			turnOn.SetActive(true);
		}
	}
	void DeactivateWorld(){
		if(turnOff != null){
			turnOff.SetActive(false);
     	}
	}
	void requestPosition(){
		randomPos ();
		GameObject.Find("Player").SendMessage("getTargetPos", targetPos);
		
	}
	void requestPositionNow(){
		randomPos ();
		GameObject.Find("Player").transform.position = targetPos;
	}
	
}

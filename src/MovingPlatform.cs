/*
 * Start begins an iTween ping-pong loop that moves this object's local y to 0 and back at the
 * given speed; eventStart only sets moving.
 */
using UnityEngine;

public class MovingPlatform : MonoBehaviour {
	public int posY1, posY2;
	private int targetPos;
	public int speed;
	
	private Transform myTransform;
	Vector3 speedV;
	private bool moving;

	// Use this for initialization
	void Start () {
		iTween.MoveTo (gameObject, iTween.Hash("y", 0, "speed", speed, "looptype", iTween.LoopType.pingPong, "islocal", true));
	}
	
	void eventStart(){
		moving = true;
	}


}

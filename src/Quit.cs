/*
 * Button handlers that quit the application, send purchase or restore requests to the object named
 * "IAP", or open a fixed web address.
 */
using UnityEngine;

public class Quit : MonoBehaviour {

	public void quit(){
		Application.Quit ();
	}

	public void buy1(){
		GameObject.Find ("IAP").SendMessage("buyTier1");
	}
	public void buy2(){
		GameObject.Find ("IAP").SendMessage("buyTier2");
	}
	public void buy3(){
		GameObject.Find ("IAP").SendMessage("buyTier3");
	}
	public void restore(){
		GameObject.Find ("IAP").SendMessage("restoreClicked");
	}
	public void twitter(){
		Application.OpenURL("https://twitter.com/example_dev");
	}
}

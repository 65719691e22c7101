/*
 * Shows the stage name on two HUD texts with the HUDin clip, then plays HUDout on both after 3
 * seconds.
 */
using UnityEngine;

public class StageName : MonoBehaviour {
	
	public GameObject world;
	public GameObject b_world;
	public string stage;

    private void eventActive()
    {
        world.GetComponent<Animation>().Play("HUDin");
        world.GetComponent<UnityEngine.UI.Text>().text = stage;
        b_world.GetComponent<Animation>().Play("HUDin");
        b_world.GetComponent<UnityEngine.UI.Text>().text = stage;
        // Invoke follows scaled time, so while timeScale is 0 the hide waits.
        Invoke("hideText", 3f);
    }
	
	void hideText(){
		world.GetComponent<Animation>().Play("HUDout");
		b_world.GetComponent<Animation>().Play("HUDout");
	}
}

/*
 * Lights up a world and stage marker on UI images: showWorldMark stores the world and stage, and
 * for stage 1 activates backWhite1 and tints it and the keyhole blue. Start shows world 1, stage
 * 1.
 */
using UnityEngine;

public class WorldMark : MonoBehaviour {

    public GameObject backWhite1, backWhite2, backWhite3, keyHole;
    /// <summary>
    /// The blue is RGB 136, 188, 249 divided by 255, since Color takes 0–1 floats; the other
    /// defaults are black.
    /// </summary>
    public Color colorBlue = new Color(136 / 255f, 188 / 255f, 249 / 255f),
                colorRed = new Color(0, 0, 0),
                colorGreen = new Color(0, 0, 0),
                colorYellow = new Color(0, 0, 0);

    int currentWorld;
    int currentStage;

    // Use this for initialization
    void Start () {
        showWorldMark(1, 1);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void showWorldMark(int world, int stage) {

        currentStage = stage;
        currentWorld = world;
        print("show");

        Color c = new Color(0, 0, 0);

        switch(currentWorld) {
            case 1: c = colorBlue; break;
        }

        // Stages other than 1 leave every image unchanged.
        switch (stage) {
            case 1: backWhite1.SetActive(true);
                backWhite1.GetComponent<UnityEngine.UI.Image>().color = colorBlue;
                keyHole.GetComponent<UnityEngine.UI.Image>().color = colorBlue;
                break;
        }
    }
}

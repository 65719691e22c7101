/*
 * Tracks collected pieces in four colours, saves each count in PlayerPrefs and shows it both on
 * pop-up HUD texts and on hub labels written as count/100. Start loads the counts and runs
 * checkDoors, which opens any colour already at the door quantity. Each add method increments one
 * colour and opens its door when the count reaches exactly that quantity. The pop-up slides in on
 * the first add and slides out 1.5 seconds after the last one, because every add cancels and
 * restarts the pending outHUD.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUD : MonoBehaviour {

	/// <summary>
	/// Per-colour pop-up counters; t_black is shared and shows whichever count was added last.
	/// </summary>
	public Text t_blue;
	public Text t_green;
	public Text t_red;
	public Text t_yellow;
	public Text t_black;
	/// <summary>
	/// Hub labels, always written as count/m_quantOpenDoor.
	/// </summary>
	public TextMesh t_hub_blue;
	public TextMesh t_hub_green;
	public TextMesh t_hub_red;
	public TextMesh t_hub_yellow;
	/// <summary>
	/// Shown only by checkDoors, for a colour already complete when the scene starts.
	/// </summary>
	public GameObject finalTextBlue;
	public GameObject finalTextGreen;
	public GameObject finalTextRed;
	public GameObject finalTextYellow;
	/// <summary>
	/// These mirror the blueCount, greenCount, redCount and yellowCount keys and are saved on every
	/// increment.
	/// </summary>
	int blueCount;
	int greenCount;
	int redCount;
	int yellowCount;
	/// <summary>
	/// Pieces needed to open a door; the hub labels show it after each count.
	/// </summary>
	int m_quantOpenDoor = 100;
	/// <summary>
	/// Marks which colour's pop-up slid in, so outHUD slides out only those.
	/// </summary>
	bool blueOut;
	bool greenOut;
	bool redOut;
	bool yellowOut;
	/// <summary>
	/// True from the first add until outHUD; while it is set, later adds only update the text.
	/// </summary>
	bool hudOnScreen;

	void Start () {
		hudOnScreen = false;
		blueOut = false;
		greenOut = false;
		redOut = false;
		yellowOut = false;
		blueCount = PlayerPrefs.GetInt ("blueCount");
		redCount = PlayerPrefs.GetInt ("redCount");
		greenCount = PlayerPrefs.GetInt ("greenCount");
		yellowCount = PlayerPrefs.GetInt ("yellowCount");
		// Example: a saved blue count of 37 shows 37/100.
		t_hub_blue.text = blueCount.ToString () + "/" + m_quantOpenDoor;
		t_hub_green.text = greenCount.ToString () + "/" + m_quantOpenDoor;
		t_hub_red.text = redCount.ToString () + "/" + m_quantOpenDoor;
		t_hub_yellow.text = yellowCount.ToString () + "/" + m_quantOpenDoor;
		checkDoors ();
	}

	/// <summary>
	/// Reads the counts from PlayerPrefs, not from the fields, and uses &gt;=, so a count past the
	/// quantity still opens the door. Each open colour is marked complete, its exit object is
	/// deactivated and its hub label is pushed 5000 units along z.
	/// </summary>
	void checkDoors () {
		if (PlayerPrefs.GetInt ("blueCount") >= m_quantOpenDoor) {
			PlayerPrefs.SetInt ("BlueComplete", 1);
			GameObject.Find ("exitBlue").SetActive (false);
			t_hub_blue.transform.position += new Vector3 (0, 0, 5000f);
			finalTextBlue.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("greenCount") >= m_quantOpenDoor) {
			PlayerPrefs.SetInt ("GreenComplete", 1);
			GameObject.Find ("exitGreen").SetActive (false);
			t_hub_green.transform.position += new Vector3 (0, 0, 5000f);
			finalTextGreen.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("redCount") >= m_quantOpenDoor) {
			PlayerPrefs.SetInt ("RedComplete", 1);
			GameObject.Find ("exitRed").SetActive (false);
			t_hub_red.transform.position += new Vector3 (0, 0, 5000f);
			finalTextRed.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("yellowCount") >= m_quantOpenDoor) {
			PlayerPrefs.SetInt ("YellowComplete", 1);
			GameObject.Find ("exitYellow").SetActive (false);
			t_hub_yellow.transform.position += new Vector3 (0, 0, 5000f);
			finalTextYellow.SetActive (true);
		}
	}
	
	public void addBlue () {
		// Cancels every pending Invoke on this component, which here can only be outHUD, so the
		// pop-up stays up while pieces keep arriving.
		CancelInvoke ();
		
		// If another colour's pop-up is already in, blue is not slid in or marked; its counter
		// text still updates below.
		if (!hudOnScreen) {
			t_blue.gameObject.GetComponent<Animation>().Play ("HUDin"); 
			t_black.gameObject.GetComponent<Animation>().Play ("HUDin");
			blueOut = true;
			hudOnScreen = true;
		}
		blueCount++;
		PlayerPrefs.SetInt ("blueCount", blueCount);
		t_blue.text = blueCount.ToString ();
		t_black.text = blueCount.ToString ();
		t_hub_blue.text = blueCount.ToString () + "/" + m_quantOpenDoor;
		// Uses ==, so the door opens once, on the piece that brings the count to 100;
		// finalTextBlue appears only on a later start, through checkDoors.
		if (blueCount == m_quantOpenDoor) {
			PlayerPrefs.SetInt ("BlueComplete", 1);
			GameObject.Find ("exitBlue").SetActive (false);
			t_hub_blue.transform.position += new Vector3 (0, 0, 5000f);
		}
		// Restarted on each add. Example: pieces 1 second apart keep the pop-up in until 1.5
		// seconds after the last one.
		Invoke ("outHUD", 1.5f);
	}
	
	public void addGreen () {
		// Same steps as addBlue, applied to the green counter, key and door.
		CancelInvoke ();
		
		if (!hudOnScreen) {
			t_green.gameObject.GetComponent<Animation>().Play ("HUDin");
			t_black.gameObject.GetComponent<Animation>().Play ("HUDin");
			greenOut = true;
			hudOnScreen = true;
		}
		greenCount++;
		PlayerPrefs.SetInt ("greenCount", greenCount);
		t_green.text = greenCount.ToString ();
		t_black.text = greenCount.ToString ();
		t_hub_green.text = greenCount.ToString () + "/" + m_quantOpenDoor;
		// Opens the green exit only on the exact piece that reaches the quantity.
		if (greenCount == m_quantOpenDoor) {
			PlayerPrefs.SetInt ("GreenComplete", 1);
			GameObject.Find ("exitGreen").SetActive (false);
			t_hub_green.transform.position += new Vector3 (0, 0, 5000f);
		}
		Invoke ("outHUD", 1.5f);
	}
	
	public void addRed () {
		// Same steps as addBlue, for red.
		CancelInvoke ();
		
		if (!hudOnScreen) {
			t_red.gameObject.GetComponent<Animation>().Play ("HUDin");
			t_black.gameObject.GetComponent<Animation>().Play ("HUDin");
			redOut = true;
			hudOnScreen = true;
		}
		redCount++;
		PlayerPrefs.SetInt ("redCount", redCount);
		t_red.text = redCount.ToString ();
		t_black.text = redCount.ToString ();
		t_hub_red.text = redCount.ToString () + "/" + m_quantOpenDoor;
		if (redCount == m_quantOpenDoor) {
			PlayerPrefs.SetInt ("RedComplete", 1);
			GameObject.Find ("exitRed").SetActive (false);
			t_hub_red.transform.position += new Vector3 (0, 0, 5000f);
		}
		Invoke ("outHUD", 1.5f);		
	}
	
	public void addYellow () {
		// Same steps as addBlue, for yellow.
		CancelInvoke ();
		
		if (!hudOnScreen) {
			t_yellow.gameObject.GetComponent<Animation>().Play ("HUDin");
			t_black.gameObject.GetComponent<Animation>().Play ("HUDin");
			yellowOut = true;
			hudOnScreen = true;
		}
		yellowCount++;
		PlayerPrefs.SetInt ("yellowCount", yellowCount);
		t_yellow.text = yellowCount.ToString ();
		t_black.text = yellowCount.ToString ();
		t_hub_yellow.text = yellowCount.ToString () + "/" + m_quantOpenDoor;
		if (yellowCount == m_quantOpenDoor) {
			PlayerPrefs.SetInt ("YellowComplete", 1);
			GameObject.Find ("exitYellow").SetActive (false);
			t_hub_yellow.transform.position += new Vector3 (0, 0, 5000f);
		}
		Invoke ("outHUD", 1.5f);
	}
	
	/// <summary>
	/// Slides out each marked colour and clears its mark; t_black gets HUDout once per marked
	/// colour, which is normally just the one that slid in.
	/// </summary>
	void outHUD () {
		if (blueOut) {
			t_blue.gameObject.GetComponent<Animation> ().Play ("HUDout");
			t_black.gameObject.GetComponent<Animation> ().Play ("HUDout");
			blueOut = false;
		}
		if (greenOut) {
			t_green.gameObject.GetComponent<Animation> ().Play ("HUDout");
			t_black.gameObject.GetComponent<Animation> ().Play ("HUDout");
			greenOut = false;
		}
		if (redOut) {
			t_red.gameObject.GetComponent<Animation> ().Play ("HUDout");
			t_black.gameObject.GetComponent<Animation> ().Play ("HUDout");
			redOut = false;
		}
		if (yellowOut) {
			t_yellow.gameObject.GetComponent<Animation> ().Play ("HUDout");
			t_black.gameObject.GetComponent<Animation> ().Play ("HUDout");
			yellowOut = false;
		}
		hudOnScreen = false;
	}

	/// <summary>
	/// Plays HUDout on all four colours and on t_black whether or not they are in, and clears every
	/// mark. An outHUD still pending afterwards finds no marks and only clears hudOnScreen.
	/// </summary>
	public void forceOut () {
		t_blue.gameObject.GetComponent<Animation> ().Play ("HUDout");
		t_black.gameObject.GetComponent<Animation> ().Play ("HUDout");
		blueOut = false;
		t_green.gameObject.GetComponent<Animation> ().Play ("HUDout");
		t_black.gameObject.GetComponent<Animation> ().Play ("HUDout");
		greenOut = false;
		t_red.gameObject.GetComponent<Animation> ().Play ("HUDout");
		t_black.gameObject.GetComponent<Animation> ().Play ("HUDout");
		redOut = false;
		t_yellow.gameObject.GetComponent<Animation> ().Play ("HUDout");
		t_black.gameObject.GetComponent<Animation> ().Play ("HUDout");
		yellowOut = false;
		hudOnScreen = false;
	}

}

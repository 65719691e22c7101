/*
 * Runs the main menu: gamepad navigation over a button array, confirming a choice, and switching
 * between the main, options and credits panels. Update reads the D-pad or vertical axis and moves
 * posSelected through 0 to MAX_SELECT_ID, highlighting buttons[posSelected] through the
 * EventSystem. The locked flag and a delayed unlock throttle repeated moves. posSelected also
 * marks the panel: 5 after options opens, 9 while credits show, 0 after leaving either. Sound and
 * filter are stored in PlayerPrefs as 0 for on and 1 for off.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MenuController : MonoBehaviour {

    public EventSystem _eventSystem;
	public GameObject b_backCredits;
	public GameObject b_Play;
	public GameObject b_Options;
	public GameObject b_Credits;
	public GameObject b_exit;
	public GameObject t_title;
	public GameObject credits;
	public GameObject options;
	public GameObject b_backOptions;
    public GameObject b_filter;
    public GameObject b_sound;
    public GameObject b_reset;
	public GameObject menuBackground;
	private bool locked;
    /// <summary>
    /// selectNewButton indexes up to MAX_SELECT_ID (3), so the array set in the inspector must hold
    /// at least four buttons.
    /// </summary>
    public GameObject[] buttons = new GameObject[3];
    private int MAX_SELECT_ID = 3;
    /// <summary>
    /// A held stick moves the selection one step about every 0.15 seconds, because unlock is
    /// invoked after this delay.
    /// </summary>
    private float MOVE_DELAY = 0.15f; //in seconds
    int posSelected;

	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
        posSelected = 0;
        locked = false;
        // GetInt returns 0 for a key that was never saved, so a fresh install labels both Filter
        // and Sound as On.
        int filterOn = PlayerPrefs.GetInt("Filter");

        if (filterOn == 0) b_filter.GetComponent<Text>().text = "Filter: On";
        else b_filter.GetComponent<Text>().text = "Filter: Off";

        int soundOn = PlayerPrefs.GetInt("sound");
        if (soundOn == 0) b_sound.GetComponent<Text>().text = "Sound: On";
        else b_sound.GetComponent<Text>().text = "Sound: Off";
	}
	
	// Update is called once per frame
	void Update () {
        if (!locked)
        {
            //Mapping between GamePad setting (Settings) and XBOX controller (Run Time)
            if (Input.GetAxis("DpadY") == 1 || Input.GetAxis("Vertical") > 0.5)
            {
                moveUp();
                // Set after the move so that later frames skip navigation until unlock runs.
                locked = true;
                Invoke("unlock", MOVE_DELAY);
            }
            else if (Input.GetAxis("DpadY") == -1 || Input.GetAxis("Vertical") < -0.5)
            {
                moveDown();
                locked = true;
                Invoke("unlock", MOVE_DELAY);
            }
        }

        if (Input.GetKeyDown("joystick button 1"))
        {
            // posSelected 9 means credits are open; there button 1 does nothing, and button 2
            // closes them below.
            if (posSelected != 9) //este botão não executa a ação, pois com -9 é muito ruim de mapear entre GamePad Setting e XBOX Control 360 (Run Time)
            {
                // Index 0 reloads the "Menu" scene, 1 does nothing, 2 opens credits after 0.3
                // seconds and 3 quits. The options state 5 matches none of these.
                if (posSelected == 0) loadScene("Menu");
                else if (posSelected == 1) return;
                else if (posSelected == 2)
                {
                    Invoke("activateCredits", MOVE_DELAY * 2);
                }
                else if (posSelected == 3)
                {
                    Application.Quit();
                }
            }
        }
        //joystick button 3 (y) goes back to main menu
        else if (Input.GetKeyDown("joystick button 3"))
        {
            // Loads the scene at build index 0.
            Application.LoadLevel(0);
        }
        //joystick button 2 (b) closes credits menu
        else if (Input.GetKeyDown("joystick button 2") && posSelected == 9)
        {
            // Works only while credits are open, and closes them after 0.3 seconds.
            Invoke("exitCredits", MOVE_DELAY * 2);
        }




    }
	
	public void optionsPressed(){
		
		// Because 5 lies outside 0 to 3, confirm does nothing while options are open. moveUp maps
		// 5 to 3, and moveDown maps it to 0.
		posSelected = 5;
		ActivateOptions();
	}

	public void activateCredits(){
		b_backCredits.SetActive(true);
		Invoke ("DisplayCredits", 0.5f);
		b_Options.SetActive(false);
		b_Credits.SetActive(false);
		b_exit.SetActive(false);
		// Stick navigation stays off for the whole credits view, until exitCredits clears locked.
		locked = true;
		posSelected = 9;
		menuBackground.GetComponent<Animator>().Play("MenuMoveLeft");
	}
	void DisplayCredits(){
		credits.SetActive(true);
	}

	public void ActivateOptions(){
		options.SetActive(true);
		b_backOptions.SetActive(true);
        b_filter.SetActive(true);
        b_sound.SetActive(true);
        b_reset.SetActive(true);
		b_Play.SetActive(false);
		b_Options.SetActive(false);
		b_Credits.SetActive(false);
		b_exit.SetActive(false);
		menuBackground.GetComponent<Animator> ().Play ("MenuMoveDown");
	}

	public void ExitOptions(){
		options.SetActive(false);
		b_backOptions.SetActive(false);
        b_filter.SetActive(false);
        b_sound.SetActive(false);
        b_reset.SetActive (false);
		b_Play.SetActive(true);
		b_Options.SetActive(true);
		b_Credits.SetActive(true);
		b_exit.SetActive(true);
		posSelected = 0;
		menuBackground.GetComponent<Animator> ().Play ("MenuMoveUp");
	}
	public void exitCredits(){
		b_backCredits.SetActive(false);
		credits.SetActive(false);
		b_Options.SetActive(true);
		b_Credits.SetActive(true);
		b_exit.SetActive(true);
		locked = false;
		posSelected = 0;
		menuBackground.GetComponent<Animator> ().Play ("MenuMoveRight");
	}

    void unlock()
    {
        locked = false;
    }
    public void moveDown()
    {
        posSelected++;
        // Wraps from the last index, 3, back to 0.
        if (posSelected > MAX_SELECT_ID) posSelected = 0;
        selectNewButton();
    }
    public void moveUp()
    {
        posSelected--;
        // Wraps 0 to 3 and also maps the panel states 5 and 9 onto the last button.
        if (posSelected < 0 || posSelected > MAX_SELECT_ID) posSelected = MAX_SELECT_ID;// MAX id is the latest acessible button
        selectNewButton();
    }
    void selectNewButton()
    {
        _eventSystem.SetSelectedGameObject(buttons[posSelected], new BaseEventData(_eventSystem));//select current button in array

    }
    public void ExitPressed(){
		Application.Quit ();
	}
	
	public void ResetProgress(){
        int soundConfig = PlayerPrefs.GetInt("sound");
        int visualFilter = PlayerPrefs.GetInt("Filter");

        // DeleteAll clears every saved key, so the sound and filter values are read first and
        // written back. All other stored progress is lost.
        PlayerPrefs.DeleteAll();

        PlayerPrefs.SetInt("Filter", visualFilter);
        PlayerPrefs.SetInt("sound", soundConfig);

        // The reset button stays disabled for the rest of this menu visit.
        b_reset.GetComponent<Button>().interactable = false;
	}

    public void SoundPressed()
    {
        int soundConfig = PlayerPrefs.GetInt("sound");
        // Flips between 0 (on, labelled On) and 1 (off, labelled Off); the filter toggle below
        // uses the same scheme.
        if (soundConfig == 0)
        {
            PlayerPrefs.SetInt("sound", 1);
            b_sound.GetComponent<Text>().text = "Sound: Off";
        }
        else
        {
            PlayerPrefs.SetInt("sound", 0);
            b_sound.GetComponent<Text>().text = "Sound: On";
        }
    }

    public void FilterPressed()
    {
        int visualFilter = PlayerPrefs.GetInt("Filter");
        if (visualFilter == 0)
        {
            PlayerPrefs.SetInt("Filter", 1);
            b_filter.GetComponent<Text>().text = "Filter: Off";
        }
        else
        {
            PlayerPrefs.SetInt("Filter", 0);
            b_filter.GetComponent<Text>().text = "Filter: On";
        }

    }
	
	
	//CREDITS section
	public void TwitterPressed(){
		// Opens a fixed external profile address in the system browser.
		Application.OpenURL("https://twitter.com/example_dev");
	}
	public void DevblogPressed(){
		Application.OpenURL("https://devblog.example/");
	}
	
	public void loadScene (string sceneToLoad)
	{
		// Loads the scene by name with the legacy Application.LoadLevel.
		Application.LoadLevel (sceneToLoad);
	}

}

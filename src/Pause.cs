/*
 * Shows and hides the pause overlay and owns the visual filter toggle. PauseGame sets timeScale to
 * 0 and fades the overlay in. The iTween fades use ignoretimescale so they still run while time is
 * stopped. Their onComplete callbacks do the rest: bringText reveals the menu items, and moveAway
 * parks the overlay and restores time.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pause : MonoBehaviour {
	private bool paused;
	public GameObject t_paused;
	public GameObject tutorial_low;
	public GameObject tutorial_high;
	public GameObject b_sound;
	public GameObject b_pause;
	public GameObject b_resume;
    public GameObject b_filter;

    //menu config:
    public GameObject m_filter;
    public Text t_filter;
    public Text t_filter_shadow;
    private bool m_filterOn;
    public Music sfx;
	

	// Use this for initialization
	void Start () {
        //Get the PlayerPref Variable (Filter)
        if (PlayerPrefs.GetInt("Filter") == 0) m_filterOn = true;
        else m_filterOn = false;
        // The filter overlay follows the "Filter" key, where 0, also the default when unset, means
        // on.
        m_filter.SetActive(m_filterOn);
	}
	
	public void PauseGame(){
		
		if(!paused){
			PauseIn ();
			paused = true;
			Time.timeScale = 0;
			
		}
		else{
			PauseOut();
		}
		
		
	}
	void PauseIn(){
		// The overlay sits at z 2 while shown and is parked at z 500 by moveAway when hidden.
		transform.position = new Vector3(-103,3.8f,2);
		iTween.FadeTo (gameObject, iTween.Hash("a",0.75f, "time",0.3f, "ignoretimescale", true, "onComplete", "bringText"));
	}
	
	void PauseOut(){
		tutorial_low.SetActive (false);
		b_sound.SetActive (false);
		tutorial_high.SetActive (false);
		b_filter.SetActive (false);
		// Pushes the label 500 units along z so it vanishes at once instead of fading with the
		// overlay.
		t_paused.transform.position += new Vector3(0,0,500);
		iTween.FadeTo (gameObject, iTween.Hash("a",0, "time",0.3f, "ignoretimescale", true, "onComplete", "moveAway"));
	}
	
	void bringText(){
		// Places the label 2 units in front of the overlay on z.
		t_paused.transform.position = transform.position - new Vector3(0,0,2);
		tutorial_low.SetActive (true);
		b_sound.SetActive (true);
        b_filter.SetActive(true);

        if (m_filterOn) t_filter.text = "Filter: On";
        else t_filter.text = "Filter: Off";

        sfx.RefreshMenuText();
		tutorial_high.SetActive (true);
	}
	
	void moveAway(){
		transform.position = new Vector3(-103,1,500);
		paused = false;
		// The game resumes only after the fade-out finishes, and paused clears at the same moment.
		Time.timeScale = 1;
	}

    public void ToggleFilter()
    {
        if (m_filterOn)
        {
            m_filterOn = false;
            m_filter.SetActive(false);
            // Stores 1 for off and 0 for on, the same scheme the main menu reads.
            PlayerPrefs.SetInt("Filter", 1);
            t_filter.text = "Filter: Off";
            t_filter_shadow.text = "Filter: Off";

        }
        else
        {
            m_filterOn = true;
            m_filter.SetActive(true);
            PlayerPrefs.SetInt("Filter", 0);
            t_filter.text = "Filter: On";
            t_filter_shadow.text = "Filter: On";
        }
    }




}

/*
 * Drives the player on the menu scene and runs a two-step jump tutorial. Its progress is kept in
 * PlayerPrefs under tutorialOn: 0 shows the left hint, 1 the right hint, and -1 means finished.
 * Update reads presses while grounded and hands them to MenuMovement during the tutorial or to
 * regularMovement after it. FixedUpdate then pushes the body right and applies any jump request.
 * Triggers dispatch by tag, and exits stop time, fade through blackboard and ask the exit for a
 * position.
 */
using UnityEngine;

public class PlayerControlMenu : MonoBehaviour {

    [HideInInspector]
    public bool jump;		
	public bool lowjump;		
    [HideInInspector]
    public bool facingRight = true;
    private Transform groundCheck;
    private bool grounded;

	public float moveForce = 365f;		
	public float maxSpeed = 5f;	
	public float jumpForce = 10f;	

	private Animator anim;
    public Vector2 newPos;

    public int cont;                            // count piece
	public bool ativo;
	public Vector3 tempPos;
	public float variationY;

	private bool jumpingAnim;
	private float countJump;
	private bool lowJump;
	public bool jumpLocked;

	//TUTORIAL
	private int tutorialOn;
	public GameObject m_textLeft;
	public GameObject m_blackLeft;
	public GameObject m_texRight;
	public GameObject m_blackRight;
	public GameObject m_tutorial;
	public GameObject m_whitePillar;


	// Use this for initialization
	void Awake () {
		groundCheck = transform.Find("groundCheck");
		anim = GetComponent<Animator>();

		jumpingAnim = false;
		anim.SetBool("Falling",true);
		jumpLocked = false;
		// A missing key reads as 0, so a first run starts at the left step.
		tutorialOn = PlayerPrefs.GetInt("tutorialOn");

		// -1 destroys the tutorial objects, and 1 rebuilds the right step's layout.
		if(tutorialOn == -1)
			Destroy(m_tutorial);
		// A restart in the right step shows it as tutorialF2 left it.
		else if(tutorialOn == 1){
			m_textLeft.SetActive(false);
			m_blackLeft.SetActive(false);
			m_texRight.transform.localPosition += new Vector3(0 ,0,500);
			m_blackRight.transform.localPosition += new Vector3(0 ,0,500);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Button 3 loads scene index 2 at any time, even while inactive.
		if(Input.GetKeyDown("joystick button 3")){
			Application.LoadLevel(2);
		}

		if(ativo){
			grounded = Physics2D.Linecast(transform.position, groundCheck.position, 1 << LayerMask.NameToLayer("Ground"));
			
			// Any input counts only when grounded, so no tap jumps while airborne.
			if ((Input.GetMouseButtonDown(0) || ((Input.GetKeyDown(KeyCode.X) || Input.GetKeyDown(KeyCode.Z)) || Input.GetKeyDown("joystick button 0") || Input.GetKeyDown("joystick button 1"))) && grounded)
				if (tutorialOn == -1)
		            regularMovement();
		        else
		            MenuMovement();
		}

		// Escape is checked on release, not on press.
		if (Input.GetKeyUp(KeyCode.Escape)) {
			Application.LoadLevel("PreMenu");
		}
	}

	/// <summary>
	/// Left step: forces a low jump, hides the left hints, pushes the pillar back 500 on z, and
	/// moves to the right step after 1.5 s. A second press while that runs does nothing.
	/// </summary>
	void RemoveLeftTutorial(){
		if(!m_textLeft.activeSelf) return;
		lowJump = true;
		jump = true;
		m_textLeft.SetActive(false);
		m_blackLeft.SetActive(false);
		// The pillar moves -500 on z here and +500 in tutorialF2, so its net z is unchanged once
		// the right step shows.
		m_whitePillar.transform.localPosition -= new Vector3(0 ,0,500);
		Invoke("tutorialF2",1.5f);
	}

	void RemoveRightTutorial(){
		lowJump = false;
		jump = true;
		m_texRight.SetActive(false);
		m_blackRight.SetActive(false);
		m_whitePillar.SetActive(false);
		// Saving -1 makes Awake destroy the tutorial on the next load, and Update sends later
		// presses to regularMovement.
		tutorialOn = -1;
		PlayerPrefs.SetInt("tutorialOn",tutorialOn);
	}

	/// <summary>
	/// In step 0 only the left inputs advance: button 0, Z, or a tap on the left half. The right
	/// inputs only set a flag or clear jump, so the player keeps running without jumping. Step 1
	/// mirrors this for the right side, and any other value matches no case.
	/// </summary>
	public void MenuMovement(){
		switch (tutorialOn){
			case 0:
				if ( Input.GetKeyDown("joystick button 1") || Input.GetKeyDown(KeyCode.X) )
					lowJump = false;	
				else if ( Input.GetKeyDown("joystick button 0") || Input.GetKeyDown(KeyCode.Z) )
					RemoveLeftTutorial();
				else if( Input.GetMouseButtonDown(0) ){
					Vector3 touchPosition = Input.mousePosition;
					// Screen.width / 2 is integer division. On a 1080-wide screen the split is at
					// 540, and a tap at exactly 540 counts as left in step 0 but as right in step
					// 1.
					if (touchPosition.x > Screen.width / 2 )
						jump = false;
					else{
						if (touchPosition.x <= Screen.width / 2)
							RemoveLeftTutorial();
					}
				}
				break;

			case 1:
				if ( Input.GetKeyDown("joystick button 1") || Input.GetKeyDown(KeyCode.X) )
					RemoveRightTutorial();
				else if ( Input.GetKeyDown("joystick button 0") || Input.GetKeyDown(KeyCode.Z) )
					lowJump = true;
				else if( Input.GetMouseButtonDown(0) ){
					Vector3 touchPosition = Input.mousePosition;
					if (touchPosition.x < Screen.width / 2 )
						jump = false;
					else if (Input.mousePosition.x >= Screen.width / 2)
						RemoveRightTutorial();
				}
				break;
		}	
	}

	/// <summary>
	/// Reached through Invoke from the left step. Brings the right hints and the pillar forward by
	/// 500 on z and saves step 1.
	/// </summary>
	public void tutorialF2(){
		tutorialOn = 1;
		m_texRight.transform.localPosition += new Vector3(0 ,0,500);
		m_blackRight.transform.localPosition += new Vector3(0 ,0,500);
		m_whitePillar.transform.localPosition += new Vector3(0 ,0,500);
		PlayerPrefs.SetInt("tutorialOn",tutorialOn);
	}

	/// <summary>
	/// Chooses the jump height from the press: X or button 1 is high, Z or button 0 is low, and a
	/// tap is decided by screen half. jumpLocked overrides the request.
	/// </summary>
	public void regularMovement(){
		if ( Input.GetKeyDown("joystick button 1") || Input.GetKeyDown(KeyCode.X) )
			lowJump = false;	
		else if ( Input.GetKeyDown("joystick button 0") || Input.GetKeyDown(KeyCode.Z) )
			lowJump = true;
		else if( Input.GetMouseButtonDown(0) ){
			Vector3 mousePos = Input.mousePosition;
			if (mousePos.x > Screen.width / 2 ){
				lowJump = false;
			}else if (Input.mousePosition.x <= Screen.width / 2){
				lowJump = true;
			}
		}
		if(grounded)
			jump = true;
		if(jumpLocked){
			jump = false;
		}
	}

	/// <summary>
	/// jumpLow and jumpHigh request a jump directly, without regularMovement's key checks, but
	/// still only when grounded.
	/// </summary>
	public void jumpLow(){
		if(grounded){
			lowJump = true;
			jump = true;
		}
	}

	public void jumpHigh(){
		if(grounded){
			lowJump = false;
			jump = true;
		}
	}

	/// <summary>
	/// Disables only this component and leaves the body's current velocity alone.
	/// </summary>
	void stop(){
		gameObject.GetComponent<PlayerControlMenu>().enabled = false;
	}
	
	/// <summary>
	/// Runs on the physics step, so the force here is applied per fixed step. grounded comes from
	/// Update's most recent linecast.
	/// </summary>
	void FixedUpdate () {
        if (ativo)      
        {
				float move = 1;
				anim.SetFloat("Speed", Mathf.Abs(move));
				
	            if (move * GetComponent<Rigidbody2D>().velocity.x < maxSpeed)
					GetComponent<Rigidbody2D>().AddForce(Vector2.right * move * moveForce);
				
				if(Mathf.Abs(GetComponent<Rigidbody2D>().velocity.x) > maxSpeed){
					GetComponent<Rigidbody2D>().velocity = new Vector2(Mathf.Sign(GetComponent<Rigidbody2D>().velocity.x) * maxSpeed, GetComponent<Rigidbody2D>().velocity.y);
				}
				
				if(jump){

	                anim.SetBool("Jump",true);
	                // Clearing jump before adding the force means one request gives exactly one
	                // push.
	                jump = false;

					jumpingAnim = true;
					countJump = 0;

					if(lowJump){
						GetComponent<Rigidbody2D>().AddForce(new Vector2(0f, jumpForce/2));
					}else{
						GetComponent<Rigidbody2D>().AddForce(new Vector2(0f, jumpForce));
					}
				}

				if(GetComponent<Rigidbody2D>().velocity.y < - 20){
					anim.SetBool("Falling",true);
				}
				else if( grounded ){
					anim.SetBool("Falling",false);
				}

				// Uses the same ending rule as the play controller: more than 0.5 s, grounded, and
				// zero vertical speed.
				if(jumpingAnim && countJump > 0.5){
					if(GetComponent<Rigidbody2D>().velocity.y == 0 && grounded){
						anim.SetBool("Jump",false);
						jumpingAnim = false;
						countJump = 0f;
						return;
	                }
				}
				countJump += Time.deltaTime;


		}
    }
	
	/// <summary>
	/// cont counts the pieces touched. exit3 also asks whiteboard to allow a background change
	/// before requesting the position.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag == "piece"){
			cont++;
			other.gameObject.SendMessage("hit", SendMessageOptions.RequireReceiver);
		}else if(other.gameObject.tag == "exit"){
			ativo = false;
			Time.timeScale = 0;
			GameObject.Find("blackboard").SendMessage("goBlack");
			other.gameObject.SendMessage("requestPosition", SendMessageOptions.RequireReceiver);
		}else if(other.gameObject.tag == "exit2"){
			other.gameObject.SendMessage("requestPositionNow", SendMessageOptions.RequireReceiver);
		}else if(other.gameObject.tag == "exit3"){
			ativo = false;
			Time.timeScale = 0;
			GameObject.Find("blackboard").SendMessage("goBlack");
			GameObject.Find("whiteboard").SendMessage("allowBackChange", SendMessageOptions.RequireReceiver);
			other.gameObject.SendMessage("requestPosition", SendMessageOptions.RequireReceiver);
		}else if(other.gameObject.tag == "menu"){
			other.gameObject.SendMessage("click");
		}
		else if(other.gameObject.tag == "stageEvent"){
			other.gameObject.SendMessage("eventActive", SendMessageOptions.RequireReceiver);
		}
		else if(other.gameObject.tag == "teleport"){
			other.gameObject.SendMessage("teleportTo", SendMessageOptions.RequireReceiver);
		}
    }

	void getTargetPos(Vector2 posReceived) {
		newPos = posReceived;
    }

	/// <summary>
	/// Stops input and zeroes velocity, but gravity still acts afterwards.
	/// </summary>
	private void wait(){
		ativo = false;
		GetComponent<Rigidbody2D>().velocity = new Vector2(0,0);
	}

	void WakeUp(){
		ativo = true;
		Time.timeScale = 1;
	}

	/// <summary>
	/// Only moves the player, without the background or camera messages the play controller sends.
	/// </summary>
	void moveToNewPos(){
		transform.position = newPos;
	}
}

/*
 * Runs the player in a level. While ativo is set, each frame checks the ground, turns gamepad,
 * mouse or key presses into a high or low jump request, then pushes the body right at a capped
 * speed and applies any jump. Trigger contacts dispatch by tag to the touched object through
 * SendMessage. Exits stop time and fade through the blackboard object. stop, WakeUp, getTargetPos
 * and moveToNewPos halt, resume or relocate the player.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour {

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

	public bool ativo;
	public Vector3 tempPos;
	public float variationY;

	private bool jumpingAnim;
	private float countJump;
	private bool lowJump;
	public bool jumpLocked;

	public GameObject hudCam;

	// Use this for initialization
	void Awake () {
		groundCheck = transform.Find("groundCheck");
		anim = GetComponent<Animator>();

		jumpLocked = false;
		jumpingAnim = false;
		anim.SetBool("Falling",true);
	}
	
	// Update is called once per frame
	void Update () {
		// Skips input and movement while inactive or while time is stopped, which the exit
		// triggers cause by setting it to 0.
		if(ativo && Time.timeScale != 0 ){

			// The player counts as grounded only if the line from it to its groundCheck child hits
			// the Ground layer. Every jump branch below requires this.
			grounded = Physics2D.Linecast(transform.position, groundCheck.position, 1 << LayerMask.NameToLayer("Ground"));
			// Buttons 1, 5 and 7 ask for a full jump, and buttons 0, 4 and 6 ask for a half-force
			// one. The first matching branch wins.
			if((Input.GetKeyDown("joystick button 1") ||Input.GetKeyDown("joystick button 5") ||Input.GetKeyDown("joystick button 7")) && grounded)
			{
				lowJump = false;
				jump = true;
			}else if((Input.GetKeyDown("joystick button 0") ||Input.GetKeyDown("joystick button 4") ||Input.GetKeyDown("joystick button 6")) && grounded)
			{
				lowJump = true;
				jump = true;
			}

			
			else if( Input.GetMouseButtonDown(0) && grounded){
				Vector3 mousePos = Input.mousePosition;
				  		// Taps in the top quarter of the screen are ignored. For example, on a
				  		// 1080-high screen the limit is 1080 - 270 = 810, so a tap at y 900 does
				  		// nothing. Below that limit, the right half jumps high and the left half
				  		// jumps low.
				  		if (mousePos.y < Screen.height - Screen.height/4)
				  		{
				  		if(Input.mousePosition.x > Screen.width / 2 ){
					  			lowJump = false;
				  		}else{
				  			lowJump = true;
				  		}
					  			jump = true;
						}
				  	}else if((Input.GetKeyDown(KeyCode.X) || Input.GetKeyDown(KeyCode.Z)) && grounded){
				  		if(Input.GetKeyDown(KeyCode.X)){
				  			lowJump = false;
				  		}else{
				  			lowJump = true;
				  		}
				  		jump = true;
				  	}
			// Checked after every input branch, so a lock cancels any request. SlowTime sets it
			// and SpeedTime clears it.
			if(jumpLocked){
				jump = false;
			}
			move();
		}
	}

	/// <summary>
	/// Called from Update, so its forces are applied once per rendered frame. Input is fixed at 1,
	/// so the player always runs right.
	/// </summary>
	private void move(){
		if(ativo){
			float move = 1;
			anim.SetFloat("Speed", Mathf.Abs(move));
			
            // Pushes only while below maxSpeed, then clamps any overshoot, so horizontal speed
            // stays within maxSpeed in either direction.
            if (move * GetComponent<Rigidbody2D>().velocity.x < maxSpeed)
				GetComponent<Rigidbody2D>().AddForce(Vector2.right * move * moveForce);
			
			if(Mathf.Abs(GetComponent<Rigidbody2D>().velocity.x) > maxSpeed){
				GetComponent<Rigidbody2D>().velocity = new Vector2(Mathf.Sign(GetComponent<Rigidbody2D>().velocity.x) * maxSpeed, GetComponent<Rigidbody2D>().velocity.y);
			}
			
			// Consumes the request once. A low jump adds half of jumpForce, which is 5 instead of
			// 10 with the defaults.
			if(jump){

                anim.SetBool("Jump",true);

				jumpingAnim = true;
				countJump = 0;

				if(lowJump){
					GetComponent<Rigidbody2D>().AddForce(new Vector2(0f, jumpForce/2));
				}else{
					GetComponent<Rigidbody2D>().AddForce(new Vector2(0f, jumpForce));
				}
				jump = false;
			}

			// Falling turns on past a downward speed of 20 and off once grounded. Between these it
			// keeps its last value.
			if(GetComponent<Rigidbody2D>().velocity.y < - 20){
				anim.SetBool("Falling",true);
			}
			else if( grounded ){
				anim.SetBool("Falling",false);
			}

			// Jump clears only after more than 0.5 s, and only when grounded with a vertical speed
			// of exactly 0. This keeps the frames right after takeoff, while the player may still
			// touch ground, from ending it.
			if(jumpingAnim && countJump > 0.5){
				if(GetComponent<Rigidbody2D>().velocity.y == 0 && grounded){
					anim.SetBool("Jump",false);
					jumpingAnim = false;
					countJump = 0f;
					// Returning here skips the timer increment, so countJump stays at 0.
					return;
                }
			}
			countJump += Time.deltaTime;
		}
        
    }

	/// <summary>
	/// Zeroes linear and angular velocity after the sleep and toggle, so the player arrives at an
	/// exit or teleport with no carried momentum.
	/// </summary>
	private void resetVelocity(){//resetas a velocidade do objeto
		GetComponent<Rigidbody2D>().Sleep();
    	gameObject.SetActive(false);
    	gameObject.SetActive(true);
		GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		GetComponent<Rigidbody2D>().angularVelocity = 0;
	}
	
	/// <summary>
	/// Tags are checked in order and only the first match acts. RequireReceiver makes Unity log an
	/// error if the touched object has no method of that name.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag == "piece"){
			other.gameObject.SendMessage("hit", SendMessageOptions.RequireReceiver);
		}else if(other.gameObject.tag == "exit"){
			// exit and exit3 run the same steps and differ only in whether the velocity reset
			// comes before or after stopping time.
			ativo = false;
			Time.timeScale = 0;
			GameObject.Find("blackboard").SendMessage("goBlack");
			resetVelocity();
			other.gameObject.SendMessage("doorPosition", SendMessageOptions.RequireReceiver);
		}else if(other.gameObject.tag == "exit2"){
			other.gameObject.SendMessage("requestPositionNow", SendMessageOptions.RequireReceiver);
		}else if(other.gameObject.tag == "exit3"){
			ativo = false;
			resetVelocity();
			Time.timeScale = 0;
			GameObject.Find("blackboard").SendMessage("goBlack");
			other.gameObject.SendMessage("doorPosition", SendMessageOptions.RequireReceiver);
		}else if(other.gameObject.tag == "menu"){
			other.gameObject.SendMessage("click");
		}
		else if(other.gameObject.tag == "stageEvent"){
			other.gameObject.SendMessage("eventActive", SendMessageOptions.RequireReceiver);
		}
		else if(other.gameObject.tag == "teleport"){
			resetVelocity();	
			other.gameObject.SendMessage("teleportTo", SendMessageOptions.RequireReceiver);
		}
    }

	public void getTargetPos(Vector2 posReceived) {
		newPos = posReceived;
    }

	private void wait(){
		ativo = false;
	}

	/// <summary>
	/// Clears ativo, zeroes motion, removes gravity and disables this component, so Update no
	/// longer runs.
	/// </summary>
	void stop(){
		wait();
		stopFall();
		gameObject.GetComponent<PlayerControl>().enabled = false;
	}

	void stopFall(){
		GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		GetComponent<Rigidbody2D>().gravityScale = 0f;
		GetComponent<Rigidbody2D>().angularVelocity = 0f;
	}

	/// <summary>
	/// Restores normal time and input. The gravityScale of 0 set by stopFall stays at 0 here.
	/// </summary>
	void WakeUp(){
		Time.timeScale = 1;
		ativo = true;
		GetComponent<Rigidbody2D>().WakeUp();
	}

	/// <summary>
	/// Uses the position stored by getTargetPos. A y below -700, such as -800, selects the
	/// secondary background and a camera correction. Any other y selects the primary background and
	/// a random camera effect.
	/// </summary>
	void moveToNewPos(){
		transform.position = newPos;
		if(newPos.y < -700f ){
			GameObject.Find("back").SendMessage("setSecondary");
			Camera.main.SendMessage("correctMainCamera");
		}else{
			GameObject.Find("back").SendMessage("setPrimary");
			Camera.main.SendMessage("applyRandomEffect");
		}
	}
}

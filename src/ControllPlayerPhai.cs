/*
 * Drives one player character that drifts sideways by itself in three height bands and jumps on
 * mouse click, with one extra jump allowed in the air. Update acts only while PauseGame.isPause is
 * false and PauseGame.i is 0, and it reads the grounded flag that FixedUpdate refreshes each
 * physics step. Collisions cost lives, save per-level results and the reached level to
 * PlayerPrefs, and start spring bounces, while two countdowns restore jump force and respawn the
 * player. Lives, score and the goal flag are static fields of ControllPlayerTrai, so both player
 * scripts read and change the same values.
 */
using UnityEngine;

public class ControllPlayerPhai : MonoBehaviour {
	public float MaxSpeed = 10f;
	public static float speed = 1; 
	bool grounded;
	public Transform groundCheck;
	float groundRadius = 0.2f;
	public LayerMask whatIsGround;
	public float jumpFoce = 500f;
	bool doubleJump;
	bool facingRight = true;
	public bool phai = true;
	private Animator anim;
	bool checkChet = false;
	/// <summary>
	/// Static, so every instance of this class shares them: time is the 0.5 s wait before jump
	/// force returns, and timechet is the 0.6 s pause after a hit.
	/// </summary>
	public static float time = 0.5F;
	public static float timechet = 0.6f;
	bool checkJump = false;
	
	int levelnext = 0;

	public AudioClip nhay;
	public AudioClip chet;
	public AudioClip xu;
	
	public GameObject score; 

	// Use this for initialization
	void Start () {
		
		ControllPlayerTrai._score = PlayerPrefs.GetInt("score");
		score.GetComponent<GUIText>().text = "Score " + ControllPlayerTrai._score;
		
		anim = GetComponent<Animator> ();
		
		speed = 2;
		ControllPlayerTrai.life = 5;
		levelnext = 0;
		checkChet = false;
		ControllPlayerTrai.vedich = false;
	}
	
	void Update () {
		if(!PauseGame.isPause && PauseGame.i == 0){
		if (!checkJump) {
			HandleTimer ();
		}
		
		// Height picks the drift: y >= 0.85 moves along -Vector3.right, -0.6 <= y < 0.85 moves
		// along Vector3.right, -2.1 <= y < -0.6 moves along -Vector3.right again, and below -2.1
		// there is no drift.
		if (gameObject.transform.position.y >= 0.85f) {
			if(phai == true) {
				transform.Translate (-Vector3.right * speed * Time.deltaTime);
				Flip ();
			}

		} else if (gameObject.transform.position.y >= -0.6f) {
			phai=false;
			if(phai == false) {
				transform.Translate (Vector3.right * speed * Time.deltaTime);
				Flip1();
			}
		} else if (gameObject.transform.position.y >= -2.1f) {
			phai=true;
			if(phai == true) {
				transform.Translate (-Vector3.right * speed * Time.deltaTime);
				Flip();
			}
		}
		
		// A click jumps when grounded or while the air jump is unused, and a click in the air uses
		// it up, so a third click does nothing until FixedUpdate reports ground again.
		if(grounded || !doubleJump){
			if(Input.GetMouseButtonDown(0)){
				rigidbody2D.AddForce(new Vector2(0,jumpFoce));	
				if(!doubleJump && !grounded) doubleJump = true;
			}
		}
		if (checkChet) {
			HandleTimerChet();
		}
	
		}
	}

	void OnCollisionEnter2D(Collision2D col2){
		if (!checkChet) {
			if (col2.gameObject.name == "nv" || col2.gameObject.name == "nv1" || col2.gameObject.name == "chet" || col2.gameObject.name == "nv2") {
				audio.PlayOneShot (chet);
				anim.SetBool ("chet", true);
				speed = 0;
				checkChet = true;
				// Life icons are tagged by count: at life 3 the object tagged left3 is destroyed
				// and life becomes 2, and at life 0 no branch runs.
				if (ControllPlayerTrai.life == 5) {
					Destroy (GameObject.FindGameObjectWithTag ("left5"));
					ControllPlayerTrai.life = 4;
				} else if (ControllPlayerTrai.life == 4) {
					Destroy (GameObject.FindGameObjectWithTag ("left4"));
					ControllPlayerTrai.life = 3;
				} else if (ControllPlayerTrai.life == 3) {
					Destroy (GameObject.FindGameObjectWithTag ("left3"));
					ControllPlayerTrai.life = 2;
				} else if (ControllPlayerTrai.life == 2) {
					Destroy (GameObject.FindGameObjectWithTag ("left2"));
					ControllPlayerTrai.life = 1;
				} else if (ControllPlayerTrai.life == 1) {
					Destroy (GameObject.FindGameObjectWithTag ("left1"));
					ControllPlayerTrai.life = 0;
				}	
			} 
		}
		
		// This script records the even-numbered levels. Remaining lives go to somangcon_manN for
		// the stars in Level, and the stored level only ever rises, so finishing Man_4 while level
		// 5 is stored keeps 5.
		if (col2.gameObject.name == "dich") {
			ControllPlayerTrai.vedich = true;
			if(PlayerPrefs.GetString("tenman").Equals("Man_2")) {
				PlayerPrefs.SetInt("somangcon_man2", ControllPlayerTrai.life);
				levelnext = 2;
				if(levelnext > PlayerPrefs.GetInt("level")) {
				PlayerPrefs.SetInt("level",levelnext);}
			}
			if(PlayerPrefs.GetString("tenman").Equals("Man_4")) {
				PlayerPrefs.SetInt("somangcon_man4", ControllPlayerTrai.life);
				levelnext = 4;
				if(levelnext > PlayerPrefs.GetInt("level")) {
					PlayerPrefs.SetInt("level",levelnext);}
			}
			if(PlayerPrefs.GetString("tenman").Equals("Man_6")) {
				PlayerPrefs.SetInt("somangcon_man6", ControllPlayerTrai.life);
				levelnext = 6;
				if(levelnext > PlayerPrefs.GetInt("level")) {
					PlayerPrefs.SetInt("level",levelnext);}
			}
			if(PlayerPrefs.GetString("tenman").Equals("Man_8")) {
				PlayerPrefs.SetInt("somangcon_man8", ControllPlayerTrai.life);
				levelnext = 8;
				if(levelnext > PlayerPrefs.GetInt("level")) {
					PlayerPrefs.SetInt("level",levelnext);}
			}
			if(PlayerPrefs.GetString("tenman").Equals("Man_10")) {
				PlayerPrefs.SetInt("somangcon_man10", ControllPlayerTrai.life);
			}
			
		}
		// The spring sets jumpFoce to 0 and restarts the 0.5 s timer, so clicks during the bounce
		// add no lift until HandleTimer sets jumpFoce back to 700.
		if (col2.gameObject.name == "loxo") {
			audio.PlayOneShot (nhay);
			jumpFoce = 0f;
			checkJump = false;	
			rigidbody2D.AddForce (new Vector2 (0, 1100f));	

		}
	}
	void OnTriggerEnter2D(Collider2D col2){
		
		if (col2.gameObject.name == "x1") {
			audio.PlayOneShot (xu);
			Destroy (col2.gameObject);	
			ControllPlayerTrai._score+=5;
			score.GetComponent<GUIText> ().text = "Score " + ControllPlayerTrai._score;
			PlayerPrefs.SetInt ("score", PlayerPrefs.GetInt ("score") + 5);
		}
		
	}
	/// <summary>
	/// After 0.6 s the player respawns at a fixed point for its band, with 0.7 and -0.9 as the
	/// limits: a hit at y = 0.8 respawns at (4, 1.278213), and below -2.1 no branch runs, so speed
	/// stays 0.
	/// </summary>
	void HandleTimerChet() {
		if (timechet > 0) {
			timechet -= Time.deltaTime;
		} else if (timechet <= 0) {
			anim.SetBool ("chet", false);
			timechet=0.6f;
			if (gameObject.transform.position.y >= 0.7f) {
				gameObject.transform.position = new Vector3 (4, 1.278213f, 0f);
				speed = 2;
			} else if (gameObject.transform.position.y >= -0.9f) {
				gameObject.transform.position = new Vector3 (-5, -0.3295037f, 0f);
				speed = 2;
			} else if (gameObject.transform.position.y >= -2.1f) {
				gameObject.transform.position = new Vector3 (5, -1.927171f, 0f);
				speed = 2;
			} 
			checkChet = false;
		}
	}
	void HandleTimer() {
		if (time > 0) {
			time -= Time.deltaTime;
		} else if (time <= 0) {
			
			jumpFoce = 700f;
			checkJump = true;
			time = 0.5f;
		}
	}

	void FixedUpdate(){
		grounded = Physics2D.OverlapCircle(groundCheck.position, groundRadius, whatIsGround);
		anim.SetBool("Ground", grounded);
		
		if(grounded){
			doubleJump = false;
		}

		if(!grounded) return;
		float move = Input.GetAxis("Horizontal");
		rigidbody2D.velocity = new Vector2(move*MaxSpeed, rigidbody2D.velocity.y);
		
		
		if(move>0 && !facingRight) Flip ();
		else if (move < 0 && facingRight) Flip ();
		
		
	}
	/// <summary>
	/// Writes a fixed x scale instead of negating it, so calling it every frame keeps the same
	/// facing while facingRight toggles on each call.
	/// </summary>
	void Flip() {
		facingRight = !facingRight;
		Vector3 theScale = transform.localScale;
		theScale.x = -0.15f;
		transform.localScale = theScale;
	}
	void Flip1() {
		facingRight = !facingRight;
		Vector3 theScale = transform.localScale;
		theScale.x = 0.15f;
		transform.localScale = theScale;
	}
}

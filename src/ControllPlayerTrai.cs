/*
 * Drives the second player character the same way as ControllPlayerPhai, but with reversed drift
 * directions and respawn points and with the odd-numbered levels. It owns the static lives, score
 * and goal flag that ControllPlayerPhai also reads and writes, and its grounded and doubleJump
 * flags are static as well. Update acts only while PauseGame.isPause is false and PauseGame.i is
 * 0, and its jump check depends on FixedUpdate refreshing grounded.
 */
using UnityEngine;

public class ControllPlayerTrai : MonoBehaviour {
	public float MaxSpeed = 10f;
	public static float speed = 1; 
	public static bool grounded;
	public Transform groundCheck;
	float groundRadius = 0.2f;
	public LayerMask whatIsGround;
	public float jumpFoce = 500f;
	public static bool doubleJump;
	bool facingRight = true;
	public bool phai = true;
	private Animator anim;
	bool checkChet = false;
	/// <summary>
	/// Shared lives counter: reset to 5 in Start, lowered by one on each hit down to 0, and saved
	/// for the level when the object named dich is reached.
	/// </summary>
	public static int life;
	public static float time = 0.5F;
	public static float timechet = 0.6f;
	bool checkJump = false;
	/// <summary>
	/// Set when either player touches the object named dich, and cleared in Start.
	/// </summary>
	public static bool vedich=false;
	public AudioClip nhay;
	public AudioClip chet;
	public AudioClip xu;

	/// <summary>
	/// Running score shared by both players: loaded from the stored score in Start and raised by 5
	/// for each coin.
	/// </summary>
	public static int _score = 0;
	public GameObject score; 
	int levelnext = 0;

	// Use this for initialization
	void Start () {
		_score = PlayerPrefs.GetInt("score");
		score.GetComponent<GUIText>().text = "Score " + _score;
		
		
		anim = GetComponent<Animator> ();
		speed = 2;
		life = 5;
		checkChet = false;
		levelnext = 0;
		vedich = false;
	
	}
	
	void Update () {
		if(!PauseGame.isPause && PauseGame.i == 0){ 
		if (!checkJump) {
			HandleTimer ();
		}

		// Directions are the reverse of the other player's: y >= 0.85 moves along Vector3.right
		// without calling Flip, the middle band moves along -Vector3.right, and the lowest band
		// moves along Vector3.right again.
		if (gameObject.transform.position.y >= 0.85f) {
			if(phai == true) {
				transform.Translate (Vector3.right * speed * Time.deltaTime);
			}
			
		} else if (gameObject.transform.position.y >= -0.6f) {
			phai=false;
			if(phai == false) {
				transform.Translate (-Vector3.right * speed * Time.deltaTime);
				Flip();
			}
		} else if (gameObject.transform.position.y >= -2.1f) {
			phai=true;
			if(phai == true) {
				transform.Translate (Vector3.right * speed * Time.deltaTime);
				Flip1();
			}
		}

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
		// checkChet stays set until HandleTimerChet respawns the player, so one contact costs one
		// life. At life 0 speed still drops to 0, but no icon is removed.
		if (!checkChet) {
			if (col2.gameObject.name == "nv" || col2.gameObject.name == "nv1" || col2.gameObject.name == "chet" || col2.gameObject.name == "nv2") {
				audio.PlayOneShot (chet);
				anim.SetBool ("chet", true);
				speed = 0;
				checkChet = true;
				if (life == 5) {
					Destroy (GameObject.FindGameObjectWithTag ("left5"));
					life = 4;
				} else if (life == 4) {
					Destroy (GameObject.FindGameObjectWithTag ("left4"));
					life = 3;
				} else if (life == 3) {
					Destroy (GameObject.FindGameObjectWithTag ("left3"));
					life = 2;
				} else if (life == 2) {
					Destroy (GameObject.FindGameObjectWithTag ("left2"));
					life = 1;
				} else if (life == 1) {
					Destroy (GameObject.FindGameObjectWithTag ("left1"));
					life = 0;
				}	
			}
			 
		}
		
		if (col2.gameObject.name == "dich") {
			vedich = true;
			
			// Odd levels are recorded here, and Man_9 raises the stored level to 9 only when the
			// stored value is lower.
			if(PlayerPrefs.GetString("tenman").Equals("Man_1")) {
				PlayerPrefs.SetInt("somangcon_man1", life);
				levelnext = 1;
				if(levelnext > PlayerPrefs.GetInt("level")) {
				PlayerPrefs.SetInt("level",levelnext);	}
			}
			if(PlayerPrefs.GetString("tenman").Equals("Man_3")) {
				PlayerPrefs.SetInt("somangcon_man3", life);
				levelnext = 3;
				if(levelnext > PlayerPrefs.GetInt("level")) {
					PlayerPrefs.SetInt("level",levelnext);	}
			}
			if(PlayerPrefs.GetString("tenman").Equals("Man_5")) {
				PlayerPrefs.SetInt("somangcon_man5", life);
				levelnext = 5;
				if(levelnext > PlayerPrefs.GetInt("level")) {
					PlayerPrefs.SetInt("level",levelnext);	}
			}
			if(PlayerPrefs.GetString("tenman").Equals("Man_7")) {
				PlayerPrefs.SetInt("somangcon_man7", life);
				levelnext = 7;
				if(levelnext > PlayerPrefs.GetInt("level")) {
					PlayerPrefs.SetInt("level",levelnext);	}
			}
			if(PlayerPrefs.GetString("tenman").Equals("Man_9")) {
				PlayerPrefs.SetInt("somangcon_man9", life);
				levelnext = 9;
				if(levelnext > PlayerPrefs.GetInt("level")) {
					PlayerPrefs.SetInt("level",levelnext);	}
			}
		}
		if (col2.gameObject.name == "loxo") {
			audio.PlayOneShot (nhay);
			// Same spring handling as the other player: clicks give no lift for 0.5 s, after which
			// jumpFoce is 700.
			jumpFoce = 0;
			checkJump = false;	
			rigidbody2D.AddForce (new Vector2 (0, 1100f));	
			
		}
	}
	void OnTriggerEnter2D(Collider2D col2){
		
		if (col2.gameObject.name == "x1") {
			audio.PlayOneShot (xu);
			Destroy (col2.gameObject);	
			ControllPlayerTrai._score+=5;
			score.GetComponent<GUIText> ().text = "Score " + _score;
			PlayerPrefs.SetInt ("score", PlayerPrefs.GetInt ("score") + 5);
		}
	}
	/// <summary>
	/// Respawn points mirror the other player's in x. For example, a hit at y = -1 fails the 0.7
	/// and -0.9 tests, falls in the -2.1 band and returns the player to (-5, -1.927171).
	/// </summary>
	void HandleTimerChet() {
		if (timechet > 0) {
			timechet -= Time.deltaTime;
		} else if (timechet <= 0) {
			anim.SetBool ("chet", false);
			timechet=0.6f;
			if (gameObject.transform.position.y >= 0.7f) {
				gameObject.transform.position = new Vector3 (-4, 1.278213f, 0f);
				speed = 2;
			} else if (gameObject.transform.position.y >= -0.9f) {
				gameObject.transform.position = new Vector3 (5, -0.3295037f, 0f);
				speed = 2;
			} else if (gameObject.transform.position.y >= -2.1f) {
				gameObject.transform.position = new Vector3 (-5, -1.927171f, 0f);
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

	/// <summary>
	/// Because grounded and doubleJump are static, every instance of this class reads and
	/// overwrites the same two values each physics step.
	/// </summary>
	void FixedUpdate(){
		grounded = Physics2D.OverlapCircle(groundCheck.position, groundRadius, whatIsGround);
		anim.SetBool("Ground", grounded);
		
		if(grounded){
			doubleJump = false;
		}
		
		if(!grounded) return;
		float move = Input.GetAxis("Horizontal");
		rigidbody2D.velocity = new Vector2(move*MaxSpeed, rigidbody2D.velocity.y);
		
		
		// Horizontal input steers only on the ground, because the early return above skips this
		// code while airborne.
		if(move>0 && !facingRight) Flip ();
		else if (move < 0 && facingRight) Flip ();
		
		
	}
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

/*
 * Runs the level-select screen. Each frame it deactivates level objects according to the highest
 * stored level, and once at start it fills star slots from the lives that the two player scripts
 * saved per level. Levels run level1 to level10, and stars come in groups of three per level, from
 * star1–star3 for Man_1 to star28–star30 for Man_10. All values are read from PlayerPrefs, where a
 * missing key reads as 0.
 */
using UnityEngine;

public class Level : MonoBehaviour {
	
	public GameObject level1;
	public GameObject level2;
	public GameObject level3;
	public GameObject level4;
	public GameObject level5;
	public GameObject level6;
	public GameObject level7;
	public GameObject level8;
	public GameObject level9;
	public GameObject level10;
		public GameObject star1;
		public GameObject star2;
		public GameObject star3;
		public GameObject star4;
		public GameObject star5;
		public GameObject star6;
		public GameObject star7;
		public GameObject star8;
		public GameObject star9;
		public GameObject star10;
		public GameObject star11;
		public GameObject star12;
		public GameObject star13;
		public GameObject star14;
		public GameObject star15;
		public GameObject star16;
		public GameObject star17;
		public GameObject star18;
		public GameObject star19;
		public GameObject star20;
		public GameObject star21;
		public GameObject star22;
		public GameObject star23;
		public GameObject star24;
		public GameObject star25;
		public GameObject star26;
		public GameObject star27;
		public GameObject star28;
		public GameObject star29;
		public GameObject star30;
	
	/// <summary>
	/// This sprite is written into each earned star slot, and slots not earned keep the sprite they
	/// have in the scene.
	/// </summary>
	public Sprite Sao;
	
	// Use this for initialization
	void Start () {
		// Forces a 5:3 view whatever the screen shape.
		Camera.main.aspect = 1.66666666667f;
		GanSao ();
	}
	
	// Update is called once per frame
	void Update () {
		// A stored level k deactivates level1 through level(k+1): with level 3, level1 to level4
		// become inactive and level5 onward stay as they are. A missing key reads as 0, so level1
		// is deactivated even with no saved level. These checks run every frame, so a changed
		// value shows without reloading.
		if (PlayerPrefs.GetInt("level") >= 0) {
			level1.SetActive(false);
		}
		
		if (PlayerPrefs.GetInt("level") >= 1) {
			level2.SetActive(false);
		}
		if (PlayerPrefs.GetInt("level") >= 2) {
			level3.SetActive(false);
		}
		if (PlayerPrefs.GetInt("level") >= 3) {
			level4.SetActive(false);
		}
		if (PlayerPrefs.GetInt("level") >= 4) {
			level5.SetActive(false);
		}
		if (PlayerPrefs.GetInt("level") >= 5) {
			level6.SetActive(false);
		}
		if (PlayerPrefs.GetInt("level") >= 6) {
			level7.SetActive(false);
		}
		if (PlayerPrefs.GetInt("level") >= 7) {
			level8.SetActive(false);
		}
		if (PlayerPrefs.GetInt("level") >= 8) {
			level9.SetActive(false);
		}
		if (PlayerPrefs.GetInt("level") >= 9) {
			level10.SetActive(false);
		}
	}
	/// <summary>
	/// Stars come from saved lives: 5 gives three stars, 3 or 4 give two, 1 or 2 give one, and 0 or
	/// an unsaved level gives none. For example, somangcon_man4 = 4 fills star10 and star11. This
	/// runs only from Start, so stars update when the scene loads.
	/// </summary>
	void GanSao(){
	if (PlayerPrefs.GetInt("somangcon_man1") == 5) {
				star1.GetComponent<SpriteRenderer> ().sprite = Sao;
				star2.GetComponent<SpriteRenderer> ().sprite = Sao;
				star3.GetComponent<SpriteRenderer> ().sprite = Sao;
	}else if (PlayerPrefs.GetInt("somangcon_man1") >= 3) {
		star1.GetComponent<SpriteRenderer>().sprite = Sao;
		star2.GetComponent<SpriteRenderer>().sprite = Sao;
	}else if (PlayerPrefs.GetInt("somangcon_man1") >= 1 ){
		star1.GetComponent<SpriteRenderer>().sprite = Sao;
	}
	
	if (PlayerPrefs.GetInt("somangcon_man2") == 5) {
		star4.GetComponent<SpriteRenderer>().sprite = Sao;
		star5.GetComponent<SpriteRenderer>().sprite = Sao;
		star6.GetComponent<SpriteRenderer>().sprite = Sao;
	}else if (PlayerPrefs.GetInt("somangcon_man2") >= 3)  {
		star4.GetComponent<SpriteRenderer>().sprite = Sao;
		star5.GetComponent<SpriteRenderer>().sprite = Sao;
	}else if (PlayerPrefs.GetInt("somangcon_man2") >= 1 ) {
		star4.GetComponent<SpriteRenderer>().sprite = Sao;
	}
	
	// Level n uses stars 3n-2 to 3n, so Man_3 maps to star7–star9.
	if (PlayerPrefs.GetInt("somangcon_man3") == 5) {
		star7.GetComponent<SpriteRenderer>().sprite = Sao;
		star8.GetComponent<SpriteRenderer>().sprite = Sao;
		star9.GetComponent<SpriteRenderer>().sprite = Sao;
	}else if (PlayerPrefs.GetInt("somangcon_man3") >= 3)  {
		star7.GetComponent<SpriteRenderer>().sprite = Sao;
		star8.GetComponent<SpriteRenderer>().sprite = Sao;
	}else if (PlayerPrefs.GetInt("somangcon_man3") >= 1)  {
		star7.GetComponent<SpriteRenderer>().sprite = Sao;
	}
	
	if (PlayerPrefs.GetInt("somangcon_man4") == 5) {
		star10.GetComponent<SpriteRenderer>().sprite = Sao;
		star11.GetComponent<SpriteRenderer>().sprite = Sao;
		star12.GetComponent<SpriteRenderer>().sprite = Sao;
	} else if (PlayerPrefs.GetInt("somangcon_man4") >= 3)  {
		star10.GetComponent<SpriteRenderer>().sprite = Sao;
		star11.GetComponent<SpriteRenderer>().sprite = Sao;
	}else if (PlayerPrefs.GetInt("somangcon_man4") >= 1) {
		star10.GetComponent<SpriteRenderer>().sprite = Sao;
	}
	
	if (PlayerPrefs.GetInt("somangcon_man5") == 5) {
		star13.GetComponent<SpriteRenderer>().sprite = Sao;
		star14.GetComponent<SpriteRenderer>().sprite = Sao;
		star15.GetComponent<SpriteRenderer>().sprite = Sao;
	}else if (PlayerPrefs.GetInt("somangcon_man5") >= 3) {
		star13.GetComponent<SpriteRenderer>().sprite = Sao;
		star14.GetComponent<SpriteRenderer>().sprite = Sao;
	} else if (PlayerPrefs.GetInt("somangcon_man5") >= 1) {
		star13.GetComponent<SpriteRenderer>().sprite = Sao;
	}
	
	if (PlayerPrefs.GetInt("somangcon_man6") == 5) {
		star16.GetComponent<SpriteRenderer>().sprite = Sao;
		star17.GetComponent<SpriteRenderer>().sprite = Sao;
		star18.GetComponent<SpriteRenderer>().sprite = Sao;
	}else if (PlayerPrefs.GetInt("somangcon_man6") >= 3)  {
		star16.GetComponent<SpriteRenderer>().sprite = Sao;
		star17.GetComponent<SpriteRenderer>().sprite = Sao;
	}else if (PlayerPrefs.GetInt("somangcon_man6") >= 1) {
		star16.GetComponent<SpriteRenderer>().sprite = Sao;
	}
	
	// Man_7 maps to star19–star21 by the same rule.
	if (PlayerPrefs.GetInt("somangcon_man7") == 5) {
		star19.GetComponent<SpriteRenderer>().sprite = Sao;
		star20.GetComponent<SpriteRenderer>().sprite = Sao;
		star21.GetComponent<SpriteRenderer>().sprite = Sao;
	}else if (PlayerPrefs.GetInt("somangcon_man7") >= 3) {
		star19.GetComponent<SpriteRenderer>().sprite = Sao;
		star20.GetComponent<SpriteRenderer>().sprite = Sao;
	}else if (PlayerPrefs.GetInt("somangcon_man7") >= 1)  {
		star19.GetComponent<SpriteRenderer>().sprite = Sao;
	}
	
	if (PlayerPrefs.GetInt("somangcon_man8") == 5) {
		star22.GetComponent<SpriteRenderer>().sprite = Sao;
		star23.GetComponent<SpriteRenderer>().sprite = Sao;
		star24.GetComponent<SpriteRenderer>().sprite = Sao;
	}else if (PlayerPrefs.GetInt("somangcon_man8") >= 3) {
		star22.GetComponent<SpriteRenderer>().sprite = Sao;
		star23.GetComponent<SpriteRenderer>().sprite = Sao;
	}else if (PlayerPrefs.GetInt("somangcon_man8") >= 1) {
		star22.GetComponent<SpriteRenderer>().sprite = Sao;
	}
	
	if (PlayerPrefs.GetInt("somangcon_man9") == 5) {
		star25.GetComponent<SpriteRenderer>().sprite = Sao;
		star26.GetComponent<SpriteRenderer>().sprite = Sao;
		star27.GetComponent<SpriteRenderer>().sprite = Sao;
	}else if (PlayerPrefs.GetInt("somangcon_man9") >= 3) {
		star25.GetComponent<SpriteRenderer>().sprite = Sao;
		star26.GetComponent<SpriteRenderer>().sprite = Sao;
	}else if (PlayerPrefs.GetInt("somangcon_man9") >= 1) {
		star25.GetComponent<SpriteRenderer>().sprite = Sao;
	}
	
	// Man_10 lives are written by ControllPlayerPhai, which saves them without changing the stored
	// level value.
	if (PlayerPrefs.GetInt("somangcon_man10") == 5) {
		star28.GetComponent<SpriteRenderer>().sprite = Sao;
		star29.GetComponent<SpriteRenderer>().sprite = Sao;
		star30.GetComponent<SpriteRenderer>().sprite = Sao;
	}else if (PlayerPrefs.GetInt("somangcon_man10") >= 3) {
		star28.GetComponent<SpriteRenderer>().sprite = Sao;
		star29.GetComponent<SpriteRenderer>().sprite = Sao;
	}else if (PlayerPrefs.GetInt("somangcon_man10") >= 1) {
		star28.GetComponent<SpriteRenderer>().sprite = Sao;
	}
	
}
}

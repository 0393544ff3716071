// The start of the game: does the Unity engine's part for the scripts in src/. It loads the
// objects of a scene with the names the scripts look for, sends the engine's messages and the
// player's input word by word, and prints a line of what the game did after each word.
// Sprites and clips are blank placeholders with names.
using System;
using System.Linq;
using UnityEngine;

public static class Program {
	/// <summary>
	/// A word naming one of these scenes loads it, from any scene; Man_1 to Man_10 are the runner's
	/// levels.
	/// </summary>
	static readonly string[] scenes = new[] { "Help", "Menu", "Level" }.Concat (Enumerable.Range (1, 10).Select (k => "Man_" + k)).ToArray ();
	public static string scene = "";
	public static GameObject runner;

	public static void Main (string[] args) {
		foreach (string word in args) {
			// Word runs the frames before Report reads what they did; a word that fits nothing
			// runs no frame.
			Console.WriteLine (word + ": " + (Word (word) ? Report () : "no " + word + " in " + scene));
			// Once a script has quit, the words after it are not played.
			if (Application.quit) return;
			// A script asked for another scene during the word; it is loaded only after the
			// report, so the line still tells of the old scene and the ask.
			if (Application.loadedLevelName != scene) Load (Application.loadedLevelName);
		}
	}

	// the old scene's objects go, PlayerPrefs stay; the new ones are made and sent Start
	public static void Load (string name) {
		// The array is taken before the loop, so destroying during it is allowed; each object's
		// components go with it.
		foreach (GameObject g in UnityEngine.Object.FindObjectsOfType<GameObject> ()) UnityEngine.Object.Destroy (g);
		// This makes loadedLevelName equal scene, so Main does not load the same scene again.
		Application.LoadLevel (name);
		scene = name;
		Camera.main = new GameObject ("Main Camera").AddComponent<Camera> ();
		// Every frame is 0.02 s, so 30 frames make 0.6 s and 50 frames make one second.
		Time.deltaTime = 0.02f;
		if (name == "Help") {
			foreach (string button in new[] { "back", "next" }) {
				GameObject g = new GameObject (button);
				g.AddComponent<AudioSource> ();
				g.AddComponent<Help> ().button = new AudioClip { name = "button" };
			}
		} else if (name == "Menu") {
			GameObject dialog = new GameObject ("dialog");
			dialog.transform.position = new Vector3 (0, 4, 0);
			foreach (string button in new[] { "exit", "yes", "no", "face" }) new GameObject (button).AddComponent<DialogExit> ().dialog = dialog;
		} else if (name == "Level") {
			Level level = new GameObject ("Level").AddComponent<Level> ();
			level.Sao = new Sprite { name = "Sao" };
			for (int k = 1; k <= 30; k++) {
				// The fields are found by name. Level needs public fields level1 to level10 and
				// star1 to star30, or SetValue is called on null and throws.
				if (k <= 10) typeof (Level).GetField ("level" + k).SetValue (level, new GameObject ("level" + k));
				GameObject star = new GameObject ("star" + k);
				star.AddComponent<SpriteRenderer> ();
				typeof (Level).GetField ("star" + k).SetValue (level, star);
			}
		} else if (name.StartsWith ("Man_")) {
			PlayerPrefs.SetString ("tenman", name);
			// Substring (4) takes the whole number, so Man_10 gives 10. Odd levels start at x -4
			// with ControllPlayerTrai; even levels start at x 4 with ControllPlayerPhai.
			bool odd = int.Parse (name.Substring (4)) % 2 == 1;
			runner = new GameObject ("player");
			runner.transform.position = new Vector3 (odd ? -4 : 4, 1.278213f, 0f);
			runner.transform.localScale = new Vector3 (0.15f, 0.15f, 1);
			runner.AddComponent<Animator> ();
			runner.AddComponent<Rigidbody2D> ();
			runner.AddComponent<AudioSource> ();
			// This is dynamic so that the same field sets below work on either class. The missing
			// fields are only found at run time. The cast gives the two branches of the
			// conditional one type.
			dynamic player = odd ? runner.AddComponent<ControllPlayerTrai> () : (MonoBehaviour)runner.AddComponent<ControllPlayerPhai> ();
			GameObject ground = new GameObject ("ground");
			// Layer 8 is the bit 1 << 8 = 256 of whatIsGround. Ground and groundCheck both sit at
			// the origin, so the runner starts on the ground.
			ground.layer = 8;
			ground.AddComponent<Collider2D> ();
			player.groundCheck = new GameObject ("groundCheck").transform;
			player.whatIsGround = new LayerMask { value = 1 << 8 };
			player.nhay = new AudioClip { name = "nhay" };
			player.chet = new AudioClip { name = "chet" };
			player.xu = new AudioClip { name = "xu" };
			GameObject score = new GameObject ("score");
			score.AddComponent<GUIText> ();
			player.score = score;
			for (int k = 1; k <= 5; k++) new GameObject ("heart" + k).tag = "left" + k;
			new GameObject ("pause").AddComponent<PauseGame> ();
		}
		// This is sent only after all the scene's objects are made, so Start can find any of them.
		Send ("Start");
	}

	// a word: a scene to load, a key, a tap, frames to pass, a click or what the runner meets;
	// then its frames run. False when it fits nothing in the scene.
	public static bool Word (string word) {
		int frames;
		bool man = scene.StartsWith ("Man_");
		// A number word runs that many frames with no input; 0 or a negative number runs none. Any
		// other word runs one frame.
		if (!int.TryParse (word, out frames)) {
			frames = 1;
			// Scene names are checked first, so a word like Level loads that scene even in a Man
			// scene.
			if (scenes.Contains (word)) Load (word);
			else if (word == "Escape") Input.keyDown = KeyCode.Escape;
			else if (man && word == "tap") Input.mouseDown = true;
			else if (man && word == "x1") runner.SendMessage ("OnTriggerEnter2D", new GameObject (word).AddComponent<Collider2D> ());
			else if (man && word != "pause") runner.SendMessage ("OnCollisionEnter2D", new Collision2D { gameObject = new GameObject (word) });
			else if (Find (word)) Find (word).SendMessage ("OnMouseDown");
			else return false;
		}
		// Input is cleared after the first frame, so a key or a tap lasts only one frame.
		for (int f = 0; f < frames; f++) {
			Send ("Update");
			Send ("FixedUpdate");
			Input.keyDown = KeyCode.None;
			Input.mouseDown = false;
			Input.horizontal = 0f;
		}
		return true;
	}

	public static GameObject Find (string name) {
		// This gives null when no object that is not destroyed has the name.
		return UnityEngine.Object.FindObjectsOfType<GameObject> ().FirstOrDefault (g => g.name == name);
	}

	static void Send (string message) {
		foreach (GameObject g in UnityEngine.Object.FindObjectsOfType<GameObject> ()) {
			// This skips an object destroyed by an earlier message in the same pass.
			if (g) g.SendMessage (message);
		}
	}

	static string At (Vector3 p) {
		return "(" + p.x.ToString ("0.##") + ", " + p.y.ToString ("0.##") + ", " + p.z.ToString ("0.##") + ")";
	}

	// what the game did in this word: sounds and the activity's calls are told once
	static string Report () {
		string line = scene;
		if (Application.loadedLevelName != scene) line += ", asks for " + Application.loadedLevelName;
		foreach (AudioSource source in UnityEngine.Object.FindObjectsOfType<AudioSource> ()) {
			// played keeps only the last clip, so a sound heard twice in one word shows once.
			if (source.played) line += ", plays " + source.played.name;
			source.played = null;
		}
		AndroidJavaObject activity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject> ("currentActivity");
		if (activity.calls.Count > 0) line += ", activity: " + string.Join (", ", activity.calls);
		activity.calls.Clear ();
		if (Find ("dialog")) line += ", dialog at " + At (Find ("dialog").transform.position);
		if (Application.quit) line += ", quits";
		if (scene == "Level") {
			line += ", open:";
			// A level counts as open when its object is not active.
			for (int k = 1; k <= 10; k++) if (!Find ("level" + k).activeSelf) line += " " + k;
			line += ", stars:";
			// Level k owns stars 3k-2 to 3k; for example, level 2 counts stars 4, 5 and 6.
			for (int k = 1; k <= 10; k++) line += " " + Enumerable.Range (3 * k - 2, 3).Count (s => Find ("star" + s).GetComponent<SpriteRenderer> ().sprite);
		}
		if (runner) {
			line += ", runner at " + At (runner.transform.position) + " vy " + runner.GetComponent<Rigidbody2D> ().velocity.y
				+ ", lives " + ControllPlayerTrai.life + ", hearts " + Enumerable.Range (1, 5).Count (k => GameObject.FindGameObjectWithTag ("left" + k))
				+ ", " + Find ("score").GetComponent<GUIText> ().text + (runner.GetComponent<Animator> ().GetBool ("chet") ? ", dying" : "")
				+ (PauseGame.isPause ? ", paused" : "") + ", saved score " + PlayerPrefs.GetInt ("score") + " level " + PlayerPrefs.GetInt ("level")
				+ " lives " + PlayerPrefs.GetInt ("somangcon_man" + scene.Substring (4));
		}
		return line;
	}
}

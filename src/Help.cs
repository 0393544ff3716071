/*
 * Help-screen buttons go to the Menu or Level scene, Escape returns to Menu, and the camera aspect
 * is forced to 5:3.
 */
using UnityEngine;
using System.Threading;
public class Help : MonoBehaviour {

	public AudioClip button;

	// Use this for initialization
	void Start () {
		Camera.main.aspect = 1.66666666667f;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel("Menu");		
		}
	}
	void OnMouseDown() {
		if (gameObject.name == "back") {
			audio.PlayOneShot (button);
			// Blocks the main thread for 200 ms so the click clip can start before the scene
			// loads.
			Thread.Sleep(200);
			Application.LoadLevel("Menu");
		}
		if (gameObject.name == "next") {
			audio.PlayOneShot (button);
			Thread.Sleep(200);
			Application.LoadLevel("Level");
		}
	}
}

/*
 * Handles taps on menu objects and picks the action from the tapped object's own name: exit moves
 * the dialog to the origin after calling Android activity methods, yes quits, no moves the dialog
 * to y = 4, and face calls a share method.
 */
using UnityEngine;

public class DialogExit : MonoBehaviour {

	public GameObject dialog;
	AndroidJavaClass jc;
	AndroidJavaObject jo;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnMouseDown() {
		
		if (gameObject.name == "exit") {
			GameExit();
		} else if (gameObject.name == "yes") {
			Application.Quit ();
		} else if (gameObject.name == "no") {
			
			dialog.transform.position = new Vector3(0.0f, 4.0f, 0.0f);
		}else if (gameObject.name == "face") {
			share();
		}
		
	}
	/// <summary>
	/// Fetches the current Android activity through UnityPlayer on every call, then invokes the
	/// Java method by its name.
	/// </summary>
	void share(){
		jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("shareFaceBook");
	}
	void GameExit() {
		
		jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("showFullAdsWhenExit");
		jo.Call("showQuangCao");

		dialog.transform.position = new Vector3(0.0f, 0.0f, 0.0f);
	}
}

/*
 * Flips the shared isPause flag each time the object named pause is clicked.
 */
using UnityEngine;

public class PauseGame : MonoBehaviour {

	public static bool isPause;
	public static int i;

	void OnMouseDown() {
		if (gameObject.name == "pause") {
			isPause = !isPause;
		}
	}
}

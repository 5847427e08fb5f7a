/*
 * Clicking this object logs a message, then quits the application.
 */
using UnityEngine;

public class CorruptedButton : MonoBehaviour {

	void OnMouseDown() {
		Debug.Log("Quitting app...");
		Application.Quit();
		
	}
}

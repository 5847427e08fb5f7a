/*
 * Makes the debris clickable or not by switching the Collider on its own object.
 */
using UnityEngine;

public class Debris : MonoBehaviour {
	public void MakeClickable() {
		GetComponent<Collider>().enabled = true;
	}

	public void MakeNonClickable() {
		GetComponent<Collider>().enabled = false;
	}
}

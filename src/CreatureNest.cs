/*
 * Makes the nest clickable or not by switching its Collider; the Collider must be on the same
 * object, or GetComponent gives null and the call throws.
 */
using UnityEngine;

public class CreatureNest : MonoBehaviour {
	public void MakeNestClickable() {
		GetComponent<Collider>().enabled = true;
	}

	public void MakeNestNonClickable() {
		GetComponent<Collider>().enabled = false;
	}
}

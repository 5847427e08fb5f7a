/*
 * Plays the clip named sweep on the object's Animation, which must hold that clip.
 */
using UnityEngine;

public class SweepingFloorScript : MonoBehaviour {
	public void Sweep() {
		animation.Play("sweep");
	}
}

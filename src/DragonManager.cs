/*
 * Swaps which dragon object is active between day and night, switching the old one off before
 * turning the new one on; both fields must be set.
 */
using UnityEngine;

public class DragonManager : MonoBehaviour {
	public GameObject dayDragon;
	public GameObject nightDragon;

	public void NightStarted() {
		dayDragon.SetActiveRecursively(false);
		nightDragon.SetActiveRecursively(true);
	}

	public void DayStarted() {
		nightDragon.SetActiveRecursively(false);
		dayDragon.SetActiveRecursively(true);
	}
}

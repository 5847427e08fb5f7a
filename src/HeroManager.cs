/*
 * Shows the heroes object with its children by night and hides it by day.
 */
using UnityEngine;

public class HeroManager : MonoBehaviour {
	public GameObject heroes;

	public void NightStarted() {
		heroes.SetActiveRecursively(true);
	}

	public void DayStarted() {
		heroes.SetActiveRecursively(false);
	}
}

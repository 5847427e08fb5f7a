/*
 * Switches the phone between two independent pairs of views, day and night, and cave and jewelery.
 * Each swap hides one view and shows the other without checking which one is shown now.
 */
using UnityEngine;

public class IPhoneManager : MonoBehaviour {
	public GameObject dayView;
	public GameObject nightView;
	public GameObject caveView;
	public GameObject jeweleryView;

	public void SwapFromDayToNight() {
		Swap(dayView, nightView);
	}

	public void SwapFromNightToDay() {
		Swap(nightView, dayView);
	}

	public void SwapFromCaveToJewelery() {
		Swap(caveView, jeweleryView);
	}

	public void SwapFromJeweleryToCave() {
		Swap(jeweleryView, caveView);
	}

	void Swap(GameObject from, GameObject to) {
		from.SetActiveRecursively(false);
		to.SetActiveRecursively(true);
	}
}

/*
 * Shows exactly one of the day, dusk and night views and switches the other two off. Show touches
 * all three, so each must be set.
 */
using UnityEngine;

public class GuiManager : MonoBehaviour {
	public GameObject dayView;
	public GameObject duskView;
	public GameObject nightView;

	public void DayStarted() {
		Show(dayView);
	}

	public void DuskStarted() {
		Show(duskView);
	}

	public void NightStarted() {
		Show(nightView);
	}

	void Show(GameObject view) {
		Debug.Log("Gui: " + view.name);
		foreach (GameObject v in new GameObject[] { dayView, duskView, nightView })
			v.SetActiveRecursively(v == view);
	}
}

/*
 * Counts DayStarted events from CaveGameManager, so Day is 0 before the first day and 1 during it.
 */
using UnityEngine;

public class DayCounter : MonoBehaviour {
	int day = 0;

	public int Day {
		get { return day; }
	}

	// Use this for initialization
	void Start () {
		CaveGameManager.GetInstance().DayStarted += NewDay;
	}

	void NewDay() {
		day++;
	}
}

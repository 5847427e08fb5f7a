/*
 * Counts game time from the start of each day and raises three events once per day: HalfWayThrough
 * at dayLength / 2, FinishIsNear at dayLength - finishNearTime, and TimeIsUp at dayLength, after
 * which it stops. It restarts from zero on CaveGameManager's DayStarted, which it subscribes to in
 * Start.
 */
using UnityEngine;

public class Clock : MonoBehaviour {
	public delegate void ClockHandler();
	public event ClockHandler TimeIsUp;
	public event ClockHandler HalfWayThrough;
	public event ClockHandler FinishIsNear;

	public float dayLength = 120;
	public float finishNearTime = 10;
	float time = 0;
	bool running = true;

	// Use this for initialization
	void Start () {
		CaveGameManager.GetInstance().DayStarted += StartDay;
	}

	void StartDay() {
		time = 0;
		running = true;
	}

	// Update is called once per frame
	void Update () {
		if (!running)
			return;

		// Comparing the time before and after this frame's step makes each mark fire exactly once,
		// even when one frame jumps past it.
		float last = time;
		time += Time.deltaTime;
		if (Passed(last, dayLength / 2) && HalfWayThrough != null)
			HalfWayThrough();
		if (Passed(last, dayLength - finishNearTime) && FinishIsNear != null)
			FinishIsNear();
		if (time >= dayLength) {
			running = false;
			if (TimeIsUp != null)
				TimeIsUp();
		}
	}

	bool Passed(float last, float mark) {
		return last < mark && time >= mark;
	}
}

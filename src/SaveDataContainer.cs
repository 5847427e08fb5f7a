/*
 * Stores per-cave progress in arrays of five and turns a cave number into an index by subtracting
 * one: cave 1 uses index 0 and cave 5 index 4, while cave 0 or 6 throws IndexOutOfRangeException.
 */
using UnityEngine;

// The player's progress per cave; caves are numbered from 1.
[RequireComponent (typeof (GameDataSaver))]
public class SaveDataContainer : MonoBehaviour {
	/// <summary>
	/// GameDataSaver saves these public instance fields, arrays included; the static instance is
	/// not among them.
	/// </summary>
	public bool[] inCave = new bool[5];
	public bool[] dayInCave = new bool[5];
	public bool[] caveFinished = new bool[5];
	public int[] daysElapsedInCave = new int[5];
	public int[] daysToFinishCave = new int[5];
	public float[] progressInCave = new float[5];
	public int lastCave = 1;

	static SaveDataContainer instance = null;
	/// <summary>
	/// Found by type on first use and cached; logs an error and gives null when none exists.
	/// </summary>
	public static SaveDataContainer Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType(typeof(SaveDataContainer)) as SaveDataContainer;
				if (instance == null) {
					Debug.LogError("No SaveDataContainer found!");
				}
			}
			return instance;
		}
	}

	public bool InCave1 { get { return InCave(1); } }
	public int LastCave { get { return lastCave; } set { lastCave = value; } }

	public bool InCave(int cave) { return inCave[cave - 1]; }
	public void SetInCave(int cave, bool value) { inCave[cave - 1] = value; }
	public void SetDayInCave(int cave, bool value) { dayInCave[cave - 1] = value; }
	public void SetDaysElapsedInCave(int cave, int days) { daysElapsedInCave[cave - 1] = days; }
	public void SetProgressInCave(int cave, float progress) { progressInCave[cave - 1] = progress; }
	public bool CaveFinished(int cave) { return caveFinished[cave - 1]; }
	public void SetCaveFinished(int cave, bool value) { caveFinished[cave - 1] = value; }
	public void SetDaysToFinishCave(int cave, int days) { daysToFinishCave[cave - 1] = days; }
}

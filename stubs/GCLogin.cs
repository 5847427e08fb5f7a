// Stand-in for GCLogin, the client of the platform's sign-in and achievement service, which is not rebuilt here:
// it prints and keeps what it is sent.
using System.Collections.Generic;
using UnityEngine;

public class GCLogin : MonoBehaviour {
	public enum CHAPTERS { CHAPTER1, CHAPTER2, CHAPTER3, CHAPTER4 }

	public List<string> reported = new List<string>();

	// Null when the scene has none.
	public static GCLogin GetInstance() {
		return FindObjectOfType(typeof(GCLogin)) as GCLogin;
	}

	public void reportNewAchievement(string id) {
		Report("Achievement " + id);
	}

	public void reportDayCount(int days, CHAPTERS chapter) {
		Report(chapter + " days " + days);
	}

	void Report(string message) {
		reported.Add(message);
		Debug.Log("Game service: " + message);
	}
}

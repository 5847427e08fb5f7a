/*
 * On click, destroys the DELETE_MM object and additively loads either Map or Cinematics_Intro.
 */
using UnityEngine;

public class StartButton : MonoBehaviour
{
	public void OnClick()
	{	
		// The Map path is taken when InCave1 is set.
		if(SaveDataContainer.Instance.InCave1) {
			LaunchMap();
		} else {
			LaunchIntro();
		}
	}

	private void LaunchMap() {
		Application.LoadLevelAdditive("Map");
		GameObject deleter = GameObject.Find("DELETE_MM");
		Destroy(deleter);
		// Only the Map path records lastLevel.
		Settings.Instance.lastLevel = "Map";
	}

	private void LaunchIntro() {
		GameObject deleter = GameObject.Find("DELETE_MM");
		Destroy(deleter);
		
		Application.LoadLevelAdditive("Cinematics_Intro");
	}
}

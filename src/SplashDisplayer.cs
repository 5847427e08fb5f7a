/*
 * Another caller feeds splashes through AddSplash while they load and sets AllSplashesLoaded when
 * done; the coroutine shows them as they arrive.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// Shows the splashes in the order added, then opens the menu.
[RequireComponent (typeof (GUITexture))]
public class SplashDisplayer : MonoBehaviour {
	public ScreenFader fader;
	public GameObject menu;
	public float fadeTime = 1f;
	public float splashTime = 3f;

	private List<Texture2D> splashes = new List<Texture2D>();
	private bool allSplashesLoaded = false;

	public bool AllSplashesLoaded { get { return allSplashesLoaded; } set { allSplashesLoaded = value; } }

	public void AddSplash(Texture2D splash) {
		splashes.Add(splash);
	}

	public void StartDisplayingSplashes() {
		StartCoroutine(DisplaySplashes());
	}

	IEnumerator DisplaySplashes() {
		GUITexture screen = GetComponent<GUITexture>();
		int shown = 0;
		// The loop ends only when every added splash has been shown and the loaded flag is set;
		// with no splashes and the flag already set, the menu opens at once.
		while (shown < splashes.Count || !allSplashesLoaded) {
			if (shown == splashes.Count) {
				yield return 0;		// the next splash is still loading
				continue;
			}
			screen.texture = splashes[shown++];
			Debug.Log("Splash: " + screen.texture.name);
			fader.Fade(fadeTime);
			// The fade is started but not waited for, so it runs inside the splashTime that each
			// splash stays up.
			yield return new WaitForSeconds(splashTime);
		}
		screen.enabled = false;
		menu.SetActiveRecursively(true);
	}
}

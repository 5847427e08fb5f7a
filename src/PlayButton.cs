/*
 * On click, hides the Logo's transition and waits one second. It then destroys any leftover
 * DELETE_MAP, DELETE_LOADING and DELETE_CINEMATICS objects and additively loads Cave.
 */
using UnityEngine;
using System.Collections;

public class PlayButton : MonoBehaviour
{
	public void OnClick () {
		// Find returns null when no object is named Logo, so this line then throws.
		GameObject.Find("Logo").GetComponent<TransitionScript>().Hide();
		StartCoroutine(LoadLevel());
	}

	private IEnumerator LoadLevel () {
		yield return new WaitForSeconds(1);

		GameObject oldShit;
		oldShit = GameObject.Find ("DELETE_MAP");
		if (oldShit != null) {
			Destroy (oldShit);
		}

		oldShit = GameObject.Find ("DELETE_LOADING");
		if (oldShit != null) {
			Destroy (oldShit);
		}

		GameObject oldShit2;
		oldShit2 = GameObject.Find ("DELETE_CINEMATICS");
		if (oldShit2 != null) {
			Destroy (oldShit2);
		}

		// An additive load keeps the current scene's objects, so the leftovers must already be
		// gone.
		Application.LoadLevelAdditive("Cave");
	}
}

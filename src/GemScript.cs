/*
 * Shows or hides the gem through the Renderer on its child named view, and can switch the gem's
 * Animation off after a delay run as a coroutine.
 */
using UnityEngine;
using System.Collections;

public class GemScript : MonoBehaviour {
	public void EnableRenderer() {
		// FindChild gives null when no child is named view, and the call then throws.
		transform.FindChild("view").GetComponent<Renderer>().enabled = true;
	}

	public void DisableRenderer() {
		transform.FindChild("view").GetComponent<Renderer>().enabled = false;
	}

	public void DisableAnimation(float seconds) {
		StartCoroutine(DisableAnimationCoroutine(seconds));
	}

	IEnumerator DisableAnimationCoroutine(float seconds) {
		yield return new WaitForSeconds(seconds);
		animation.enabled = false;
	}
}

/*
 * Waits hideTime, half a second by default, then switches the object and its children off; each
 * Hide call starts its own delay.
 */
using System.Collections;
using UnityEngine;

// The logo's hide transition.
public class TransitionScript : MonoBehaviour {
	public float hideTime = 0.5f;

	public void Hide() {
		StartCoroutine(HideCoroutine());
	}

	IEnumerator HideCoroutine() {
		yield return new WaitForSeconds(hideTime);
		Debug.Log("Logo hidden");
		gameObject.SetActiveRecursively(false);
	}
}

/*
 * Carries only a public deactivated flag, false by default; it has no behaviour of its own.
 */
using UnityEngine;

public class ChangeCursorAction : MonoBehaviour {
	public bool deactivated = false;
}

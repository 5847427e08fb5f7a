/*
 * Enters editing mode and leaves it when EditManager raises EditModeExited, unsubscribing in the
 * same step so the handler runs once per entry.
 */
using UnityEngine;

public class PositionEditableScript : MonoBehaviour {
	public bool editing = false;

	public void SetToEditingMode() {
		editing = true;
		Managers.Objects.EditManager.EditModeExited += StopEditing;
	}

	void StopEditing() {
		editing = false;
		Managers.Objects.EditManager.EditModeExited -= StopEditing;
	}
}

using UnityEngine;

public class EditManager : MonoBehaviour {
	bool editMode = false;

	public delegate void EditModeHandler();
	public event EditModeHandler EditModeExited;

	public void EnterEditMode() {
		editMode = true;
	}

	// Raises EditModeExited only when edit mode was on.
	public void ExitEditMode() {
		if (!editMode)
			return;

		editMode = false;
		if (EditModeExited != null)
			EditModeExited();
	}
}

/*
 * Puts defaultCursor onto the cursor GUITexture in ShowDefaultCursor. The shared instance is found
 * by type on first use and cached, with an error logged when none exists.
 */
using UnityEngine;

public class CursorManager : MonoBehaviour {
	public GUITexture cursor;
	public Texture defaultCursor;

	static CursorManager instance = null;
	public static CursorManager Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType(typeof(CursorManager)) as CursorManager;
				if (instance == null) {
					Debug.LogError("No CursorManager found!");
				}
			}
			return instance;
		}
	}

	public void ShowDefaultCursor() {
		cursor.texture = defaultCursor;
	}
}

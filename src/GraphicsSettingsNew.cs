/*
 * Copies the saved fullscreen choice to Screen.fullScreen on Start and on each ApplySettings call;
 * the single instance is found by type on first use and cached.
 */
using UnityEngine;

public class GraphicsSettingsNew : MonoBehaviour {
	static GraphicsSettingsNew instance = null;

	public static GraphicsSettingsNew GetInstance() {
		if (instance == null) {
			instance = FindObjectOfType(typeof(GraphicsSettingsNew)) as GraphicsSettingsNew;
			if (instance == null) {
				Debug.LogError("No GraphicsSettingsNew found!");
			}
		}
		return instance;
	}

	// Use this for initialization
	void Start () {
		ApplySettings();
	}

	public void ApplySettings() {
		Screen.fullScreen = Settings.Instance.Fullscreen;
	}
}

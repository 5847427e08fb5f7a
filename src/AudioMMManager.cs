/*
 * Applies the saved volumes to the menu's audio, once on Start and again on each ApplySettings
 * call. The master volume goes to the global AudioListener, and the music and sound volumes go to
 * the two sources.
 */
using UnityEngine;

// The main menu's audio.
public class AudioMMManager : MonoBehaviour {
	public AudioSource showBoard;
	public AudioSource music;

	static AudioMMManager instance = null;

	public static AudioMMManager GetInstance() {
		if (instance == null) {
			// The instance is cached after the first search; if none exists, this logs an error
			// and returns null, and the next call searches again.
			instance = FindObjectOfType(typeof(AudioMMManager)) as AudioMMManager;
			if (instance == null) {
				Debug.LogError("No AudioMMManager found!");
			}
		}
		return instance;
	}

	// Use this for initialization
	void Start () {
		ApplySettings();
	}

	public void ApplySettings() {
		AudioListener.volume = Settings.Instance.MasterVolume;
		music.volume = Settings.Instance.MusicVolume;
		showBoard.volume = Settings.Instance.SoundVolume;
	}
}

/*
 * Keeps the volumes, the fullscreen and cursor choices and the last level. Awake loads them from
 * settings.json under the persistent data path, and they are written only when Save is called; the
 * setters change memory only.
 */
using System.IO;
using System.Text.Json;
using UnityEngine;

public class Settings : MonoBehaviour {
	float masterVolume = 1f;
	float musicVolume = 1f;
	float soundVolume = 1f;
	bool fullscreen;
	bool gameCursor;
	public string lastLevel;

	static JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

	static Settings instance = null;
	public static Settings Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType(typeof(Settings)) as Settings;
				if (instance == null) {
					Debug.LogError("No Settings found!");
				}
			}
			return instance;
		}
	}

	public float MasterVolume { get { return masterVolume; } set { masterVolume = value; } }
	public float MusicVolume { get { return musicVolume; } set { musicVolume = value; } }
	public float SoundVolume { get { return soundVolume; } set { soundVolume = value; } }
	public bool Fullscreen { get { return fullscreen; } set { fullscreen = value; } }
	public bool GameCursor { get { return gameCursor; } set { gameCursor = value; } }

	static string FilePath { get { return Application.persistentDataPath + "/settings.json"; } }

	void Awake() {
		// Without a file the defaults stay: volumes of 1, both flags false and lastLevel null.
		if (File.Exists(FilePath))
			(masterVolume, musicVolume, soundVolume, fullscreen, gameCursor, lastLevel) = JsonSerializer.Deserialize<(float, float, float, bool, bool, string)>(File.ReadAllText(FilePath), options);
	}

	public void Save() {
		// The six values are stored as one tuple by position, so Save and Awake must list them in
		// the same order.
		File.WriteAllText(FilePath, JsonSerializer.Serialize((masterVolume, musicVolume, soundVolume, fullscreen, gameCursor, lastLevel), options));
	}
}

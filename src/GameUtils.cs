/*
 * Deletes a profile's folder with everything in it, clearing the active profile if it was the one
 * deleted. Also saves every active GameDataSaver into slot 0, so cave 2 is recorded as scene
 * Cave2.
 */
using System.IO;
using UnityEngine;

public static class GameUtils {
	public static void DeleteProfile(string name) {
		Directory.Delete(SaveGameMaster.ProfilesPath + "/" + name, true);
		if (name == SaveGameMaster.GetActiveProfile())
			SaveGameMaster.SetActiveProfile(null);
	}

	public static void SaveGameChapter(int cave) {
		foreach (GameDataSaver saver in Object.FindObjectsOfType(typeof(GameDataSaver)))
			saver.Save(SaveGameMaster.GetActiveProfile(), 0, "Cave" + cave);
	}
}

using System;
using System.IO;
using UnityEngine;

// Profiles are folders under the user's save folder; the active one's name is kept in a file.
public static class SaveGameMaster {
	public static string ProfilesPath { get { return Application.persistentDataPath + "/Profiles"; } }
	static string ActiveProfileFile { get { return Application.persistentDataPath + "/activeProfile.txt"; } }

	public static int GetProfileCount() {
		return GetProfiles().Length;
	}

	public static string[] GetProfiles() {
		string[] profiles = Array.ConvertAll(Directory.CreateDirectory(ProfilesPath).GetDirectories(), d => d.Name);
		Array.Sort(profiles);
		return profiles;
	}

	public static void CreateProfile(string name) {
		Directory.CreateDirectory(ProfilesPath + "/" + name);
	}

	public static string GetActiveProfile() {
		return File.Exists(ActiveProfileFile) ? File.ReadAllText(ActiveProfileFile) : null;
	}

	// Null forgets the active profile.
	public static void SetActiveProfile(string name) {
		if (name == null)
			File.Delete(ActiveProfileFile);
		else
			File.WriteAllText(ActiveProfileFile, name);
	}
}

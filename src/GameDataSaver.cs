/*
 * Writes the public fields of each component as one JSON dictionary keyed by type name and field
 * name, and reads them back the same way. Save and Load walk the same fields through ForEachField,
 * so the keys match as long as the components and their fields stay the same.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using UnityEngine;

// Keeps the public fields of the other components on its object, one file per object and save number.
public class GameDataSaver : MonoBehaviour {
	static JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

	string FilePath(string profile, int saveNum) {
		// For profile p1, save 0 and an object named SaveDataContainer, this gives
		// ProfilesPath/p1/0_SaveDataContainer.json; the profile folder must already exist for the
		// write to succeed.
		return SaveGameMaster.ProfilesPath + "/" + profile + "/" + saveNum + "_" + gameObject.name + ".json";
	}

	void ForEachField(Action<MonoBehaviour, FieldInfo> action) {
		// GetComponentsInChildren also returns the children's components, and only those of active
		// objects, so the filter keeps just this object's own. DeclaredOnly leaves out fields
		// inherited from base classes.
		foreach (MonoBehaviour c in GetComponentsInChildren<MonoBehaviour>())
			if (c.gameObject == gameObject)
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					action(c, f);
	}

	public void Save(string profile, int saveNum, string sceneName) {
		Dictionary<string, object> data = new Dictionary<string, object>();
		data["SaveGameInfo"] = new SaveGameInfo { name = profile, timeStamp = DateTime.Now.ToString("s"), saveNum = saveNum, sceneName = sceneName };
		// Keys are the type name plus the field name, so two components of the same type on one
		// object write to the same key.
		ForEachField((c, f) => data[c.GetType().Name + "." + f.Name] = f.GetValue(c));
		File.WriteAllText(FilePath(profile, saveNum), JsonSerializer.Serialize(data, options));
	}

	// With no file the fields get a fresh component's values.
	public void Load(string profile, int saveNum, string sceneName) {
		string path = FilePath(profile, saveNum);
		Dictionary<string, JsonElement> data = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path)) : null;
		// A field added after the file was written has no key, so indexing the dictionary throws
		// KeyNotFoundException.
		ForEachField((c, f) => f.SetValue(c, data == null ? f.GetValue(Activator.CreateInstance(c.GetType())) : data[c.GetType().Name + "." + f.Name].Deserialize(f.FieldType, options)));
	}
}

/*
 * Gives one shared ObjectManager and finds the audio, GUI and food managers by type on every
 * access, without caching, so each returns null while no such active component exists.
 */
using UnityEngine;

public static class Managers {
	static readonly ObjectManager objects = new ObjectManager();

	public static ObjectManager Objects {
		get { return objects; }
	}

	public static AudioManager Audio {
		get { return UnityEngine.Object.FindObjectOfType(typeof(AudioManager)) as AudioManager; }
	}

	public static GuiManager Gui {
		get { return UnityEngine.Object.FindObjectOfType(typeof(GuiManager)) as GuiManager; }
	}

	public static FoodManager Food {
		get { return UnityEngine.Object.FindObjectOfType(typeof(FoodManager)) as FoodManager; }
	}
}

// The example host's scenes: it builds each scene as the engine would load it, with the objects and inspector
// values that the game's scripts use. The scenes themselves are not written; this is the engine's part.
using System;
using UnityEngine;

public static partial class Scenes {
	// Builds the scene that Application.LoadLevelAdditive names; any other name is printed.
	public static void Load(string name) {
		switch (name) {
		case "MainMenu": Menu(); break;
		case "Map": Logo("DELETE_MAP"); break;
		case "Cinematics_Intro": Logo("DELETE_CINEMATICS"); break;
		case "Cave": Cave(); break;
		default: Console.WriteLine("No scene named " + name + " here."); break;
		}
	}

	public static GameObject Make(string name, GameObject parent = null) {
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		return go;
	}

	public static T Add<T>(GameObject go) where T : Component {
		return (T) go.AddComponent(typeof(T));
	}

	// Map and Cinematics_Intro: the Logo with its hide transition and the PlayButton, under the scene's root.
	static void Logo(string root) {
		GameObject parent = Make(root);
		Add<TransitionScript>(Make("Logo", parent));
		Add<PlayButton>(Make("PlayButton", parent));
	}
}

using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene, a copy of the shipped data folder and an empty save folder, with the
// example host's scene builders, and reads what the game prints.
public abstract class Game : IDisposable {
	protected StringWriter output = new StringWriter();
	TextWriter console = Console.Out;

	protected Game() {
		Host.Clear();
		Host.loadLevel = Scenes.Load;
		string temp = Directory.CreateTempSubdirectory("cave").FullName;
		Application.dataPath = Path.Combine(temp, "Data");
		Application.persistentDataPath = Path.Combine(temp, "Saves");
		Directory.CreateDirectory(Application.persistentDataPath);
		Copy(Path.Combine(Root(), "Data"), Application.dataPath);
		Console.SetOut(output);
	}

	public void Dispose() {
		Console.SetOut(console);
		Host.Clear();
	}

	protected string Output { get { return output.ToString(); } }

	static string Root() {
		string dir = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(dir, "Game.sln")))
			dir = Path.GetDirectoryName(dir);
		return dir;
	}

	static void Copy(string from, string to) {
		Directory.CreateDirectory(to);
		foreach (string file in Directory.GetFiles(from))
			File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
		foreach (string dir in Directory.GetDirectories(from))
			Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
	}

	// The main menu after its splashes, with the player's first profile made.
	protected void OpenMenu(string profile = "Tester") {
		Scenes.Load("MainMenu");
		Host.Run(8);
		if (profile != null)
			((UITextField) UIManager.instance.FocusObject).Type(profile);
	}

	// Start, the intro's Play, and the cave's first frame, as the player goes.
	protected void EnterCave() {
		OpenMenu();
		Find<StartButton>("StartButton").OnClick();
		Host.Frame();
		Find<PlayButton>("PlayButton").OnClick();
		Host.Run(1.2f);
	}

	protected static T Find<T>(string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}
}

// The example host: it does the engine's part and no more. It builds the main menu as the engine would load it,
// builds the scenes that the game loads by name, runs the frames, and takes the player's input from standard input.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program {
	public static void Main(string[] args) {
		Application.dataPath = Path.GetFullPath(args.Length > 0 ? args[0] : "Data");
		Application.persistentDataPath = args.Length > 1 ? Path.GetFullPath(args[1]) : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CaveGame");
		Directory.CreateDirectory(Application.persistentDataPath);
		Host.loadLevel = Scenes.Load;
		Scenes.Load("MainMenu");
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null) {
			Console.WriteLine("> " + line);
			string[] words = line.Trim().Split(' ', 2);
			string rest = words.Length > 1 ? words[1] : "";
			switch (words[0]) {
			case "click":
			case "send":
			case "set":
				string[] parts = rest.Split(' ');
				GameObject target = GameObject.Find(parts[0]);
				if (target == null) {
					Console.WriteLine("Nothing named " + parts[0] + " is in the scene.");
					continue;
				}
				if (words[0] == "click")
					target.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
				else if (words[0] == "send")
					target.SendMessage(parts[1], SendMessageOptions.RequireReceiver);
				else
					Set(target, parts[1]);
				break;
			case "type":
				UITextField field = UIManager.instance.FocusObject as UITextField;
				if (field != null && field.gameObject.active)
					field.Type(rest);
				else
					Console.WriteLine("No text field is open.");
				break;
			case "key":
				Host.Press(rest);
				break;
			case "wait":
				Host.Run(float.Parse(rest, CultureInfo.InvariantCulture));
				continue;
			case "quit":
				Application.Quit();
				continue;
			default:
				Console.WriteLine("Commands: click OBJECT, send OBJECT METHOD, set CONTROL VALUE, type TEXT, key BUTTON, wait SECONDS, quit");
				continue;
			}
			Host.Frame();
		}
	}

	// What the player's mouse does to a control: a slider moved to the value, a toggle switched to the state,
	// a list's item of that index selected.
	static void Set(GameObject control, string value) {
		UISlider slider = control.GetComponent<UISlider>();
		UIStateToggleBtn toggle = control.GetComponent<UIStateToggleBtn>();
		UIScrollList list = control.GetComponent<UIScrollList>();
		if (slider != null)
			slider.Value = float.Parse(value, CultureInfo.InvariantCulture);
		else if (toggle != null)
			toggle.SetToggleState(int.Parse(value));
		else if (list != null)
			list.SetSelectedItem(int.Parse(value));
		else
			Console.WriteLine(control.name + " is no slider, toggle or list.");
	}
}

// The main menu scene, as the engine would load it. AddComponent runs Awake at once, so the loaders come first.
using UnityEngine;

public static partial class Scenes {
	/// <summary>
	/// Makes a child object named name under parent, adds T to it and returns the component;
	/// callers reach the new object through its gameObject.
	/// </summary>
	static T Child<T>(string name, GameObject parent) where T : Component {
		return Add<T>(Make(name, parent));
	}

	// A template for Instantiate, out of the scene.
	static GameObject Prefab(string name, string textChild) {
		// With textChild null the SpriteText sits on the template itself, as for ProfileItem;
		// otherwise it sits on a child of that name, as for the Text child of InfoText.
		GameObject go = Make(name);
		Add<SpriteText>(textChild == null ? go : Make(textChild, go));
		Host.Prefab(go);
		return go;
	}

	public static void Menu() {
		GameObject root = Make("DELETE_MM");
		// Only MiscLoader is put under root; the next four objects are made without a parent.
		Add<MiscLoader>(Make("MiscLoader", root));
		Add<Languages>(Make("Languages"));
		Add<Settings>(Make("Settings"));
		// SaveDataContainer requires a GameDataSaver, so AddComponent adds one first, and its save
		// files are named after this object.
		Add<SaveDataContainer>(Make("SaveDataContainer"));
		// Here the GameDataSaver is added by hand and AchievementManager joins it on the same
		// object, so both are saved under the name AchievementManager.
		Add<AchievementManager>(Add<GameDataSaver>(Make("AchievementManager")).gameObject);
		Add<UIManager>(Make("UIManager", root));

		// Install check, splashes, corrupted screen.
		GameObject splash = Make("Splash", root);
		// The SplashDisplayer is not added here: GetComponent finds one only if adding
		// SplashLoaderPx put it there. SplashDisplayer in turn requires the GUITexture that the
		// Corrupted screen reads below.
		SplashDisplayer displayer = Add<SplashLoaderPx>(splash).GetComponent<SplashDisplayer>();
		displayer.fader = Child<ScreenFader>("ScreenFader", root);
		// The fade curve runs from 1 at time 0 down to 0 at time 1.
		displayer.fader.fadeCurve = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 0));
		Corrupted corrupted = Child<Corrupted>("Corrupted", root);
		corrupted.view = Make("CorruptedView", corrupted.gameObject);
		Add<Collider>(Child<CorruptedButton>("CorruptedButton", corrupted.view).gameObject);
		// The view is switched off only after its button is built, so the whole corrupted screen
		// starts hidden.
		corrupted.view.SetActiveRecursively(false);
		corrupted.texture = splash.GetComponent<GUITexture>();
		FileExistsCheck check = Child<FileExistsCheck>("FileExistsCheck", root);
		check.filePathKey = "quitFile";
		// Each target is paired with its method name: the splash object with LoadSplashes, and the
		// Corrupted object with ShowCorrupted.
		check.targetExists = splash;
		check.methodNameExists = "LoadSplashes";
		check.targetNotExists = corrupted.gameObject;
		check.methodNameNotExists = "ShowCorrupted";

		// The menu, opened when the splashes end.
		GameObject menu = displayer.menu = Make("Menu", root);
		GameObject mainPanel = Make("MainPanel", menu);
		Add<UIPanelManager>(menu).panels = new GameObject[] { mainPanel };
		Add<PanelScript>(menu);
		Child<StartButton>("StartButton", mainPanel);

		PlayerChooserManager players = Child<PlayerChooserManager>("PlayerChooserManager", menu);
		GameObject p = players.gameObject;
		players.nameSetter = Make("NameSetter", p);
		players.nameTextField = Child<UITextField>("NameField", players.nameSetter);
		players.playerChooser = Make("PlayerChooser", p);
		players.playerList = Child<UIScrollList>("PlayerList", players.playerChooser);
		players.profileItemPrefab = Prefab("ProfileItem", null);
		players.nameLabel = Child<SpriteText>("NameLabel", p);
		players.deleteDialog = Make("DeleteDialog", p);
		players.deleteDialogText = Child<SpriteText>("DeleteDialogText", players.deleteDialog);
		players.deleteDialogTextReversed = Child<SpriteText>("DeleteDialogTextReversed", players.deleteDialog);
		players.infoTextPrefab = Prefab("InfoText", "Text");

		Options options = Child<Options>("Options", menu);
		GameObject view = options.view = Make("OptionsView", options.gameObject);
		options.masterVolumeSlider = Child<UISlider>("MasterVolumeSlider", view);
		options.musicSlider = Child<UISlider>("MusicSlider", view);
		options.soundSlider = Child<UISlider>("SoundSlider", view);
		options.fullscreenToggle = Child<UIStateToggleBtn>("FullscreenToggle", view);
		options.gameCursorToggle = Child<UIStateToggleBtn>("GameCursorToggle", view);
		menu.SetActiveRecursively(false);

		ExternalImageButton logo = Child<ExternalImageButton>("Logo", root);
		logo.normal = Child<Renderer>("LogoNormal", logo.gameObject);
		logo.hovered = Child<Renderer>("LogoHovered", logo.gameObject);
		logo.clickTarget = Make("WebPageLauncher", root);
		logo.clickMethodName = "LaunchWebPage";
		Add<WebPageLauncher>(logo.clickTarget).loadURLFromMisc = true;
		Add<ExeLauncher>(Make("ExeLauncher", root));
		AudioMMManager audio = Child<AudioMMManager>("AudioMMManager", root);
		audio.showBoard = Child<AudioSource>("ShowBoard", audio.gameObject);
		audio.showBoard.clip = new AudioClip { name = "showBoard", length = 1 };
		// AudioMMManager.Start sets the volumes of these two sources, so both must be assigned
		// before the object starts.
		audio.music = Child<AudioSource>("Music", audio.gameObject);
		audio.music.clip = new AudioClip { name = "menuMusic", length = 60 };
		// GraphicsSettingsNew reads Settings.Instance on Start, and the Settings object made above
		// provides it.
		Add<GraphicsSettingsNew>(Make("GraphicsSettingsNew", root));
	}
}

/*
 * Covers the main menu scene from install check and splash screens through profiles, options and
 * leaving it, with most checks matching lines the host writes to Output. Helpers build paths under
 * Application.dataPath and rewrite one key's value in Misc.xml, so tests edit the config on disk
 * before the scene that reads it is loaded. Players finds the chooser manager afresh on every
 * access, since loading the menu again replaces it.
 */
using System.Globalization;
using System.IO;
using System.Runtime.Versioning;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using Xunit;

public class MenuTests : Game {
	static string Data(string path) {
		return Path.Combine(Application.dataPath, path);
	}

	static void Misc(string key, string value) {
		string file = Data("Misc/Misc.xml");
		// Only the value attribute that follows the matching key is rewritten; the rest of the
		// file stays as it was.
		File.WriteAllText(file, Regex.Replace(File.ReadAllText(file), "key=\"" + key + "\" value=\"[^\"]*\"", "key=\"" + key + "\" value=\"" + value + "\""));
	}

	PlayerChooserManager Players { get { return Find<PlayerChooserManager>("PlayerChooserManager"); } }

	[Theory]
	[InlineData(true, "true", true)]
	[InlineData(false, "true", false)]
	[InlineData(false, "false", true)]
	public void InstallCheck(bool present, string check, bool exists) {
		// With install.dat present and the check on, the splash shows; removed with the check on,
		// the corrupted view appears instead; with the check off its absence is ignored.
		if (!present)
			File.Delete(Data("install.dat"));
		Misc("checkForQuitFile", check);
		Scenes.Load("MainMenu");
		Host.Run(1);
		Assert.Equal(exists, Output.Contains("Splash: splash1.png"));
		Assert.Equal(!exists, GameObject.Find("CorruptedView") != null);
	}

	[Fact]
	public void CorruptedScreenQuitsOnClick() {
		File.Delete(Data("install.dat"));
		Scenes.Load("MainMenu");
		Host.Frame();
		Assert.False(Find<GUITexture>("Splash").enabled);
		// RequireReceiver makes Unity report an error if nothing handles OnMouseDown.
		GameObject.Find("CorruptedButton").SendMessage("OnMouseDown", SendMessageOptions.RequireReceiver);
		Assert.Contains("Application quits.", Output);
	}

	[Fact]
	public void SplashesInMiscOrderThenMenu() {
		// The names are swapped so the order seen can only come from the Misc keys.
		Misc("splash1name", "splash2.png");
		Misc("splash2name", "splash1.png");
		OpenMenu(null);
		Assert.Matches("Splash: splash2.png\nSplash: splash1.png\n(.|\n)*Panel: MainPanel", Output);
	}

	[Theory]
	[InlineData(true, false)]
	[InlineData(false, true)]
	[InlineData(true, true)]
	public void MissingSplashSkipped(bool noFile, bool noName) {
		if (noFile)
			File.Delete(Data("splash/splash1.png"));
		if (noName)
			Misc("splash2name", "");
		OpenMenu(null);
		Assert.Equal(!noFile, Output.Contains("splash1.png"));
		Assert.Equal(!noName, Output.Contains("splash2.png"));
		Assert.Contains("Panel: MainPanel", Output);
	}

	[Fact]
	public void FadeRunsItsCurveAndHidesWhenTransparent() {
		OpenMenu(null);
		ScreenFader fader = Find<ScreenFader>("ScreenFader");
		GUITexture screen = fader.GetComponent<GUITexture>();
		Assert.False(screen.enabled);
		// With the default curve a 2 s fade is half transparent at 1 s and hidden once finished; a
		// curve ending at 1 leaves the screen opaque, so it stays enabled.
		fader.Fade(2);
		Host.Run(1);
		Assert.Equal(0.5, screen.color.a, 2);
		Host.Run(1.1f);
		Assert.False(screen.enabled);
		fader.fadeCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
		fader.Fade(0.5f);
		Host.Run(1);
		Assert.True(screen.enabled);
	}

	[Fact]
	public void PanelMovesForwardOnce() {
		OpenMenu(null);
		Host.Run(1);
		// MainPanel must be entered once, not again on later frames.
		Assert.Single(Regex.Matches(Output, "Panel: MainPanel"));
	}

	[Fact]
	public void FirstRunNamesAProfileAndNextRunChoosesIt() {
		OpenMenu(null);
		Assert.NotNull(GameObject.Find("NameSetter"));
		((UITextField) UIManager.instance.FocusObject).Type("Tester");
		Assert.Null(GameObject.Find("NameSetter"));
		Host.Clear();
		OpenMenu(null);
		Assert.Null(GameObject.Find("NameSetter"));
		Assert.Equal(2, Regex.Matches(Output, "Text on NameLabel: Cave of\nTester").Count);
	}

	[Theory]
	[InlineData("", "Please enter a name without symbols.")]
	[InlineData("Tester", "That name is already taken.")]
	[InlineData("a/b", "Please enter a name without symbols.")]
	public void BadNameShowsInfo(string name, string info) {
		// Empty names, names with a slash and a taken name are all refused; the setter stays open
		// and no profile is added.
		OpenMenu();
		Players.ShowNameSetter();
		Players.nameTextField.Type(name);
		Assert.Contains("Text on Text: " + info, Output);
		Assert.NotNull(GameObject.Find("NameSetter"));
		Assert.Single(SaveGameMaster.GetProfiles());
	}

	[Fact]
	public void SetterStaysShutAtThirtyProfiles() {
		OpenMenu();
		// These 28 profiles plus the first make 29; "Last" makes 30, after which the setter no
		// longer opens.
		for (int i = 2; i < 30; i++)
			SaveGameMaster.CreateProfile("P" + i);
		Players.ShowNameSetter();
		Assert.NotNull(GameObject.Find("NameSetter"));
		Players.nameTextField.Type("Last");
		Players.ShowNameSetter();
		Assert.Null(GameObject.Find("NameSetter"));
		Assert.Equal(30, SaveGameMaster.GetProfileCount());
	}

	[Fact]
	public void ChooserLoadsSaveAndDeletesAfterDialog() {
		OpenMenu("Tester");
		// Creating Alice switches to a fresh save, and choosing Tester again loads the cave flag
		// back.
		SaveDataContainer.Instance.SetInCave(1, true);
		GameUtils.SaveGameChapter(1);
		Players.ShowNameSetter();
		Players.nameTextField.Type("Alice");
		Assert.False(SaveDataContainer.Instance.InCave1);
		Players.ShowPlayerChooser();
		Assert.Equal(2, Players.playerList.Count);
		Players.playerList.SetSelectedItem(1);
		Players.PlayerChosenClicked();
		Assert.Equal("Tester", SaveGameMaster.GetActiveProfile());
		Assert.True(SaveDataContainer.Instance.InCave1);
		Players.ShowPlayerChooser();
		Players.DeletePlayerClicked();
		Assert.Contains("Text on DeleteDialogText: Delete player Alice?", Output);
		// The delete dialog removes nothing until it is confirmed.
		Assert.Equal(2, SaveGameMaster.GetProfileCount());
		Players.DeletePlayerConfirmed();
		Assert.Equal(new[] { "Tester" }, SaveGameMaster.GetProfiles());
	}

	[Fact]
	public void OptionsAppliedAreReadBackNextRunButCursorToggleIsNot() {
		OpenMenu();
		Options options = Find<Options>("Options");
		options.ShowOptions();
		options.musicSlider.Value = 0.3f;
		options.fullscreenToggle.SetToggleState(1);
		options.ApplyButtonClicked();
		Assert.Equal(0.3f, Find<AudioSource>("Music").volume);
		Assert.True(Screen.fullScreen);
		// The cursor toggle changes Settings at once but is not restored next run, unlike applied
		// options.
		options.gameCursorToggle.SetToggleState(1);
		options.CursorToggle();
		Assert.True(Settings.Instance.GameCursor);
		options.BackButtonClicked();
		Assert.Null(GameObject.Find("OptionsView"));
		Host.Clear();
		OpenMenu(null);
		options = Find<Options>("Options");
		options.ShowOptions();
		Assert.Equal(0.3f, options.musicSlider.Value);
		Assert.Equal(1, options.fullscreenToggle.StateNum);
		Assert.Equal(0, options.gameCursorToggle.StateNum);
	}

	[Theory]
	[InlineData(false, "Cinematics_Intro", "DELETE_CINEMATICS")]
	[InlineData(true, "Map", "DELETE_MAP")]
	public void StartGoesToIntroOrMap(bool inCave1, string scene, string root) {
		OpenMenu();
		// Without the first cave flag Start goes to the intro cinematics, otherwise to the map,
		// and the menu root is removed.
		SaveDataContainer.Instance.SetInCave(1, inCave1);
		Find<StartButton>("StartButton").OnClick();
		Host.Frame();
		Assert.Contains("Load scene: " + scene, Output);
		Assert.NotNull(GameObject.Find(root));
		Assert.Null(GameObject.Find("DELETE_MM"));
	}

	[Fact]
	public void LogoSizedFromImageSwapsFacesAndClicks() {
		Misc("logoScaleMultiplier", "0.05");
		CultureInfo culture = CultureInfo.CurrentCulture;
		// The scale is read under a culture whose decimal separator is a comma, so the Misc value
		// must parse independently of culture.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		OpenMenu(null);
		CultureInfo.CurrentCulture = culture;
		ExternalImageButton logo = Find<ExternalImageButton>("Logo");
		Assert.Equal(new Vector3(-10, -5, 0.1f), logo.transform.localScale);
		// The position's x and y are half the scale's: -10 gives -5 and -5 gives -2.5.
		Assert.Equal(new Vector3(-5, -2.5f, 0), logo.transform.position);
		logo.gameObject.SendMessage("OnMouseEnter", SendMessageOptions.RequireReceiver);
		Assert.True(logo.hovered.enabled && !logo.normal.enabled);
		logo.gameObject.SendMessage("OnMouseDown", SendMessageOptions.RequireReceiver);
		Assert.Contains("Open URL: http://www.example.com", Output);
	}

	[Theory]
	[InlineData("logo/logo_normal.png")]
	[InlineData("logo/logo_hovered.png")]
	public void LogoWithMissingImageDestroyed(string image) {
		// Losing either face image makes the logo destroy itself.
		File.Delete(Data(image));
		Scenes.Load("MainMenu");
		Host.Run(1);
		Assert.Null(GameObject.Find("Logo"));
	}

	[Theory]
	[InlineData(false, "http://www.example.com")]
	[InlineData(true, "file://DATA/help.html")]
	public void WebPageOpensOnLaunchAndAtQuit(bool local, string url) {
		Scenes.Load("MainMenu");
		WebPageLauncher web = Find<WebPageLauncher>("WebPageLauncher");
		web.loadURLFromMisc = !local;
		web.localFile = local;
		web.URL = "/help.html";
		Host.Frame();
		web.LaunchWebPage();
		Application.Quit();
		Assert.Equal(2, Regex.Matches(Output, "Open URL: " + url.Replace("DATA", Application.dataPath) + "\n").Count);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	[UnsupportedOSPlatform("windows")]
	public void ExeRunsAtQuitOrIsNotFound(bool present) {
		// The stub script creates a ".ran" file beside itself when run; the Unix file mode call is
		// why Windows is excluded.
		string exe = Data("../stubs/launcher.sh");
		if (present) {
			Directory.CreateDirectory(Data("../stubs"));
			File.WriteAllText(exe, "#!/bin/sh\ntouch \"$0.ran\"\n");
			File.SetUnixFileMode(exe, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
		}
		Scenes.Load("MainMenu");
		Host.Frame();
		Application.Quit();
		Assert.Equal(!present, Output.Contains("Exe file was not found."));
		// The marker is awaited up to 5 s when the script exists, 100 ms otherwise.
		Assert.Equal(present, SpinWait.SpinUntil(() => File.Exists(exe + ".ran"), present ? 5000 : 100));
	}

	[Fact]
	public void MiscGivesValueOrNullAndError() {
		Scenes.Load("MainMenu");
		Assert.Equal("splash", MiscLoader.Instance.GetLocalizedValue("splashDir"));
		// A missing key yields null and logs an error naming the key.
		Assert.Null(MiscLoader.Instance.GetLocalizedValue("noSuchKey"));
		Assert.Contains("Error: Localization not found. Key: noSuchKey", Output);
	}
}

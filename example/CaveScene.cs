// The "Cave" scene: the cave's managers, creatures, chests, gems, sounds and cameras under the root DELETE_CAVE.
using System.Reflection;
using UnityEngine;

public static partial class Scenes {
	/// <summary>
	/// Builds the cave scene by hand. ObjectManager finds Clock, SweepingFloor, CreatureNests,
	/// Debrises and the four cameras by these exact names, and Managers and ObjectManager find the
	/// managers by type, so a renamed or missing object breaks those lookups.
	/// </summary>
	public static void Cave() {
		GameObject root = Make("DELETE_CAVE");
		// Makes an object under root and switches it and its children off at once, so
		// GameObject.Find and FindObjectsOfType skip it until some manager activates it.
		GameObject Hidden(string name) {
			GameObject go = Make(name, root);
			go.SetActiveRecursively(false);
			return go;
		}
		// Hands the object to Host.Prefab and returns it unchanged, so the call can sit inside an
		// assignment, as it does for the gift gem.
		GameObject Prefab(GameObject go) {
			Host.Prefab(go);
			return go;
		}
		// The Renderer goes on a child named exactly view because GemScript looks that child up by
		// name. The Animation stays on the gem itself, where GemScript's animation property looks
		// for it.
		GameObject Gem(string name, GameObject parent) {
			GameObject gem = Make(name, parent);
			Add<GemScript>(gem);
			Add<GemPickUp>(gem);
			Add<ChangeCursorAction>(gem);
			Add<JeweleryGemScript>(gem);
			Add<Animation>(gem);
			Add<Renderer>(Make("view", gem));
			return gem;
		}

		CaveGameManager game = Add<CaveGameManager>(Make("CaveGameManager", root));
		game.thisCaveIndex = 1;
		game.nextSceneName = "Map";
		Clock clock = Add<Clock>(Make("Clock", root));
		// With these values the clock fires HalfWayThrough at 10 seconds, FinishIsNear at 20 - 5 =
		// 15 seconds and TimeIsUp at 20 seconds.
		clock.dayLength = 20;
		clock.finishNearTime = 5;
		Add<DayCounter>(Make("DayCounter", root));
		Add<EditManager>(Make("EditManager", root));
		GameObject floor = Make("SweepingFloor", root);
		// SweepingFloorScript.Sweep plays its clip through this Animation.
		Add<Animation>(floor);
		Add<SweepingFloorScript>(floor);

		GameObject nests = Make("CreatureNests", root), debrises = Make("Debrises", root);
		for (int i = 1; i <= 2; i++) {
			GameObject nest = Make("Nest" + i, nests);
			Add<CreatureNest>(nest);
			Add<Collider>(nest).enabled = false; // the cave starts by day: nests not clickable
			GameObject debris = Make("Debris" + i, debrises);
			Add<Debris>(debris);
			Add<Collider>(debris);
		}
		Add<CreatureManager>(Make("CreatureManager", root));
		Add<GnomeCoordinator>(Make("Gnome1", root));
		Add<GnomeCoordinator>(Make("Gnome2", root));
		Add<Chef>(Make("Chef", root));

		DragonManager dragons = Add<DragonManager>(Make("DragonManager", root));
		dragons.dayDragon = Make("DayDragon", root);
		// The day dragon starts active and the night dragon hidden, which is the state
		// DragonManager.DayStarted leaves.
		dragons.nightDragon = Hidden("NightDragon");
		Add<HeroManager>(Make("HeroManager", root)).heroes = Hidden("Heroes");
		GuiManager gui = Add<GuiManager>(Make("GuiManager", root));
		// GuiManager.Show touches all three views, so none of them may be left unset.
		gui.dayView = Make("DayGui", root);
		gui.duskView = Hidden("DuskGui");
		gui.nightView = Hidden("NightGui");
		Add<FoodManager>(Make("FoodManager", root));
		// The day and cave views start shown and their partners hidden, which are the states
		// SwapFromDayToNight and SwapFromCaveToJewelery start from.
		IPhoneManager phone = Add<IPhoneManager>(Make("IPhoneManager", root));
		phone.dayView = Make("PhoneDay", root);
		phone.nightView = Hidden("PhoneNight");
		phone.caveView = Make("PhoneCave", root);
		phone.jeweleryView = Hidden("PhoneJewelery");
		GameObject cursorObject = Make("CursorManager", root);
		CursorManager cursor = Add<CursorManager>(cursorObject);
		cursor.cursor = Add<GUITexture>(cursorObject);
		cursor.defaultCursor = new Texture2D(32, 32) { name = "defaultCursor" };
		Add<DailyDealManager>(Make("DailyDealManager", root)).deals = new[] { Hidden("Deal1"), Hidden("Deal2") };
		Add<SaveGameManager>(Make("SaveGameManager", root));

		Add<ChestManager>(Make("ChestManager", root));
		GameObject chests = Make("Chests", root);
		for (int i = 1; i <= 2; i++) {
			GameObject go = Make("Chest" + i, chests);
			go.tag = "Chest";
			// The chests sit at x = 3 and x = 6. With Area's default size of 1, each random point
			// stays within 0.5 of its chest on every axis.
			go.transform.position = new Vector3(i * 3, 0, 0);
			Chest chest = Add<Chest>(go);
			chest.capacity = 5;
			chest.maxDisplayedGems = 3;
			Add<Area>(go);
		}
		GameObject jewelery = Make("JeweleryChest", root);
		Add<Chest>(jewelery);
		Add<Area>(jewelery);
		for (int i = 1; i <= 3; i++)
			Gem("Gem" + i, jewelery);
		// The gift gem is built like the others but marked by Host.Prefab, so GameObject.Scene,
		// and with it Find and FindObjectsOfType, leaves it out.
		Add<CaveJewelerySwapManager>(Make("CaveJewelerySwapManager", root)).giftGem = Prefab(Gem("GiftGem", root));
		Add<BuyingManager>(Make("BuyingManager", root));
		GameObject item = Make("BuyableItem", root);
		Add<BuyableItem>(item);
		Add<PositionEditableScript>(item);

		GameObject shower = Make("AchievementDisplayer", root);
		Add<AudioSource>(shower);
		AchievementDisplayer displayer = Add<AchievementDisplayer>(shower);
		displayer.achievementEarnedSound = new AudioClip { name = "achievementEarned" };
		// Every public GameObject field of AchievementDisplayer gets a prefab object named after
		// the field, so a new field of that type is filled without changing this code.
		foreach (FieldInfo field in typeof(AchievementDisplayer).GetFields())
			if (field.FieldType == typeof(GameObject))
				field.SetValue(displayer, Prefab(Make(field.Name, root)));
		// Each sound on its own object, named after its field.
		GameObject sounds = Make("AudioManager", root);
		AudioManager audio = Add<AudioManager>(sounds);
		foreach (FieldInfo field in typeof(AudioManager).GetFields())
			if (field.FieldType == typeof(AudioSource))
				field.SetValue(audio, Add<AudioSource>(Make(field.Name, sounds)));
		// gemGathered is an array, so the loop above, which matches only single AudioSource
		// fields, skips it and it is filled here.
		audio.gemGathered = new[] { Add<AudioSource>(Make("gemGathered1", sounds)), Add<AudioSource>(Make("gemGathered2", sounds)) };
		audio.musics = new[] { new AudioClip { name = "caveMusic1", length = 60 }, new AudioClip { name = "caveMusic2", length = 60 } };

		Add<GCLogin>(Make("GCLogin", root));
		Add<Camera>(Make("CaveCamera", root));
		Add<Camera>(Make("NightCamera", root));
		Camera guiCamera = Add<Camera>(Make("GUICamera", root));
		Add<Camera>(Make("JeweleryCamera", root)).enabled = false;
		// The GUI camera goes into the first entry of UIManager's uiCameras.
		Add<UIManager>(Make("UIManager", root)).uiCameras[0].camera = guiCamera;
	}
}

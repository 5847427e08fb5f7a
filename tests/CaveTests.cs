/*
 * Exercises the cave scene through the Game base class: each test calls EnterCave, advances
 * simulated time with Host.Run and Host.Frame, and checks scene objects by name, manager state and
 * lines written to Output. The managers are reached through GetInstance, so handlers a test
 * attaches to their events count calls for the whole test. Small helpers find active objects, read
 * the Tester profile's save as raw JSON, spawn gift gem copies under a chest and gather per-chest
 * gem counts in argument order.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class CaveTests : Game {
	/// <summary>
	/// GameObject.Find only returns active objects, so this also reads as "is currently shown".
	/// </summary>
	static bool On(string name) {
		return GameObject.Find(name) != null;
	}

	static string Saved() {
		// Assertions match JSON fragments in this text, not parsed values; File.ReadAllText throws
		// if no save has been written yet.
		return File.ReadAllText(Path.Combine(SaveGameMaster.ProfilesPath, "Tester", "0_SaveDataContainer.json"));
	}

	static GameObject Gem(GameObject chest) {
		// Parenting the copy to a chest is what makes that chest count it; a null chest leaves a
		// loose gem at the scene root, which Restore is expected to collect.
		GameObject gem = (GameObject) Object.Instantiate(CaveJewelerySwapManager.GetInstance().giftGem);
		if (chest != null)
			gem.transform.parent = chest.transform;
		return gem;
	}

	static int[] Counts(params Chest[] chests) {
		return chests.Select(c => c.GetNumberOfGemsInChest()).ToArray();
	}

	// From the map, as a finished cave leaves the player there.
	void PlayFromTheMap() {
		// The short run lets the scene change bring up the map before Find looks for its
		// PlayButton.
		CaveGameManager.GetInstance().ChapterDone();
		Host.Run(0.3f);
		Find<PlayButton>("PlayButton").OnClick();
	}

	[Fact]
	public void PlayHidesTheLogoThenSwapsTheMapForTheCave() {
		// About 0.6 s after Play the logo is gone while the map root is still up; 0.5 s later the
		// cave root has replaced it.
		EnterCave();
		PlayFromTheMap();
		Host.Run(0.6f);
		Assert.True(!On("Logo") && On("DELETE_MAP") && !On("DELETE_CAVE"));
		Host.Run(0.5f);
		Assert.True(!On("DELETE_MAP") && On("DELETE_CAVE"));
	}

	[Fact]
	public void TheClockRunsDuskAndNightAndStartDayBringsTheDayBack() {
		EnterCave();
		CaveGameManager game = CaveGameManager.GetInstance();
		AchievementManager am = AchievementManager.GetInstance();
		EditManager edit = Managers.Objects.EditManager;
		// noDeath is taken before nightfall because night is expected to raise NoDragonDeathInDays
		// by exactly one.
		int nights = 0, days = 0, exits = 0, noDeath = am.NoDragonDeathInDays;
		game.NightStarted += () => nights++;
		game.DayStarted += () => days++;
		edit.EditModeExited += () => exits++;
		// Nonzero night counters are seeded so the test can see nightfall reset both to zero.
		am.GemsUsedInNight = 5;
		am.MoneyEarnedInNight = 50;
		// A Food-tagged object must be cleared when night starts.
		Scenes.Make("Food").tag = "Food";
		// At 10 s the dusk GUI is up but the day-ending sound has not played; by 15 s it has, yet
		// IsDay still holds and NightStarted has not fired; night arrives by 20.2 s.
		Host.Run(10);
		Assert.True(On("DuskGui") && !On("DayGui"));
		Assert.DoesNotContain("dayFinishes", Output);
		Host.Run(5);
		Assert.Contains("Sound: dayFinishes", Output);
		Assert.True(game.IsDay && nights == 0);
		Host.Run(5.2f);
		Assert.True(game.IsNight && nights == 1);
		Assert.True(On("NightGui") && On("NightDragon") && On("Heroes") && On("PhoneNight") && !On("Food"));
		Assert.True(Find<Chef>("Chef").sleeping && Find<Collider>("Nest1").enabled);
		Assert.Contains("Animation: sweep on SweepingFloor", Output);
		Assert.Equal(new[] { 0, 0, noDeath + 1 }, new[] { am.GemsUsedInNight, am.MoneyEarnedInNight, am.NoDragonDeathInDays });
		// Nightfall saves with the first dayInCave entry false; StartDay saves it as true.
		Assert.Contains("\"SaveDataContainer.dayInCave\":[false", Saved());
		// Exactly one of the two deals is shown each night.
		Assert.True(On("Deal1") ^ On("Deal2"));
		// Entering edit mode first lets exits prove that StartDay leaves it.
		edit.EnterEditMode();
		game.StartDay();
		Host.Frame();
		Assert.True(game.IsDay && days == 1 && exits == 1 && Managers.Objects.DayCounter.Day == 1);
		Assert.True(On("DayGui") && On("DayDragon") && !On("Heroes") && !On("Deal1") && !On("Deal2"));
		Assert.Contains("\"SaveDataContainer.dayInCave\":[true", Saved());
		// The clock restarts with the day: dusk after another 10.1 s and the second night after
		// 10.1 s more.
		Host.Run(10.1f);
		Assert.True(nights == 1 && On("DuskGui"));
		Host.Run(10.1f);
		Assert.Equal(2, nights);
		// StartDay must still finish and raise DayStarted once HeroManager is gone.
		Object.Destroy(GameObject.Find("HeroManager"));
		Host.Frame();
		game.StartDay();
		Host.Frame();
		Assert.True(game.IsDay && days == 2);
	}

	[Theory]
	[InlineData(1, false, "CHAPTER1 days 1")]
	[InlineData(2, false, "CHAPTER2 days 1")]
	[InlineData(3, false, "CHAPTER3 days 1")]
	[InlineData(4, true, "CHAPTER4 days 1")]
	[InlineData(5, false, null)]
	public void ChapterDoneFinishesTheCaveAndLoadsTheNextScene(int cave, bool last, string report) {
		EnterCave();
		CaveGameManager game = CaveGameManager.GetInstance();
		SaveDataContainer save = SaveDataContainer.Instance;
		// Cave indices are 1-based: daysToFinishCave is read at cave - 1.
		game.thisCaveIndex = cave;
		game.nextCaveIndex = cave + 1;
		game.lastChapter = last;
		game.StartDay();
		Host.Frame();
		game.ChapterDone();
		// A single StartDay before ChapterDone means the cave took one day, and LastCave moves on
		// to the next index.
		Assert.True(save.CaveFinished(cave) && save.daysToFinishCave[cave - 1] == 1 && save.LastCave == cave + 1);
		// Caves 1 to 4 send one "CHAPTERn days 1" report to the GCLogin service; cave 5 sends
		// none.
		Assert.Equal(report == null ? new string[0] : new[] { report }, GCLogin.GetInstance().reported);
		Assert.Equal(last, AchievementManager.GetInstance().GameCompleted);
		// The last chapter keeps the cave up about 3 s instead of 0.1 s; the map replaces it 0.3 s
		// later either way.
		Host.Run(last ? 3.1f : 0.1f);
		Assert.True(On("DELETE_CAVE"));
		Host.Run(0.3f);
		Assert.True(!On("DELETE_CAVE") && On("DELETE_MAP"));
		Assert.Contains("\"SaveDataContainer.lastCave\":" + (cave + 1), Saved());
	}

	[Fact]
	public void ProgressAndFinishingBelongToThisCave() {
		EnterCave();
		CaveGameManager game = CaveGameManager.GetInstance();
		SaveDataContainer save = SaveDataContainer.Instance;
		game.thisCaveIndex = 2;
		// With thisCaveIndex 2 the progress lands in the second entry, leaving the first at 0.
		game.SetProgressInCave(0.5f);
		Assert.Equal(new[] { 0, 0.5f }, save.progressInCave.Take(2));
		save.SetCaveFinished(1, true);
		// Finishing cave 1 does not count; only this cave's flag does.
		Assert.False(game.IsThisCaveFinished());
		save.SetCaveFinished(2, true);
		Assert.True(game.IsThisCaveFinished());
	}

	[Fact]
	public void AchievementsFireOnceAndClearSilently() {
		EnterCave();
		AchievementManager am = AchievementManager.GetInstance();
		List<string> earned = new List<string>();
		am.AchievementGemsCollectedEarned += () => earned.Add("gems");
		am.AchievementGemsUsedInNightEarned += () => earned.Add("night");
		am.AchievementWormFoundEarned += () => earned.Add("worm");
		// Crossing 100 gems fires once and 150 does not repeat; 30 night gems fire once and
		// dropping to 0 then rising to 40 does not re-fire; a second true WormFound is ignored.
		am.GemsCollected = 99;
		am.GemsCollected = 100;
		am.GemsCollected = 150;
		am.GemsUsedInNight = 30;
		am.GemsUsedInNight = 0;
		am.GemsUsedInNight = 40;
		am.WormFound = true;
		am.WormFound = true;
		Assert.Equal(new[] { "gems", "night", "worm" }, earned);
		// Clear resets the values (NoDragonDeathInDays to -1) without raising events and re-arms
		// them, so 30 night gems fire again.
		am.Clear();
		Assert.Equal(3, earned.Count);
		Assert.True(am.GemsCollected == 0 && am.NoDragonDeathInDays == -1 && !am.WormFound);
		am.GemsUsedInNight = 30;
		Assert.Equal("night", earned.Last());
	}

	[Fact]
	public void ThePopUpReportsShowsAndRemovesTheAchievement() {
		EnterCave();
		AchievementManager am = AchievementManager.GetInstance();
		GCLogin service = GCLogin.GetInstance();
		am.GemsCollected = 100;
		Host.Run(1);
		// The gems achievement leaves reported empty, while MoneyEarned at 1000 is reported at
		// once with a sound.
		Assert.Empty(service.reported);
		am.MoneyEarned = 1000;
		Assert.Equal(new[] { "Achievement 9" }, service.reported);
		Assert.Contains("Sound: achievementEarned", Output);
		// The money popup is still up at 2.9 s and gone by 3.1 s.
		Host.Run(2.9f);
		Assert.True(On("achievementMoneyEarnedPrefab(Clone)") && !On("achievementGemsCollectedPrefab(Clone)"));
		Host.Run(0.2f);
		Assert.False(On("achievementMoneyEarnedPrefab(Clone)"));
	}

	[Fact]
	public void AudioAppliesTheVolumeAndPlaysTheTracksInTurn() {
		EnterCave();
		// The volume is set before Play so the check shows it is applied to AudioListener on
		// entering the cave.
		Settings.Instance.MasterVolume = 0.3f;
		PlayFromTheMap();
		Host.Run(1.2f);
		Assert.Equal(0.3f, AudioListener.volume);
		AudioManager audio = Managers.Audio;
		Assert.Equal("caveMusic1", audio.Music.clip.name);
		// The two cave tracks alternate every 60 s: 1, 2, then 1 again.
		Host.Run(60);
		Assert.Equal("caveMusic2", audio.Music.clip.name);
		Host.Run(60);
		Assert.Equal("caveMusic1", audio.Music.clip.name);
		audio.StopMusic();
		// The number of cave music plays is taken after stopping; an unchanged count 60 s later
		// shows no next track was queued.
		int played = Output.Split("Sound: caveMusic").Length;
		Host.Run(60);
		Assert.False(audio.Music.isPlaying);
		Assert.Equal(played, Output.Split("Sound: caveMusic").Length);
		// Fifty calls to GemGathered must hand out every source in the gemGathered pool and
		// nothing outside it.
		Assert.True(new HashSet<AudioSource>(Enumerable.Range(0, 50).Select(i => audio.GemGathered)).SetEquals(audio.gemGathered));
	}

	[Fact]
	public void BuyingOneItemEndsWhenBoughtOrCancelled() {
		EnterCave();
		BuyingManager buying = BuyingManager.GetInstance();
		BuyableItem item = Find<BuyableItem>("BuyableItem"), other = Scenes.Add<BuyableItem>(Scenes.Make("Other"));
		PositionEditableScript edit = item.GetComponent<PositionEditableScript>();
		buying.EnterBuyingMode(item);
		// A second EnterBuyingMode while buying is ignored: BuyingItem stays the first item and
		// other never starts buying.
		buying.EnterBuyingMode(other);
		Assert.True(buying.BuyingItem == item && item.IsBuying && !other.IsBuying && edit.editing);
		buying.ExitBuyingModeItemBought();
		Assert.True(!buying.IsBuying && !item.IsBuying && !edit.editing);
		buying.EnterBuyingMode(item);
		// Cancel ends buying the same way a purchase does.
		Host.Press("Cancel");
		Host.Frame();
		Assert.True(!buying.IsBuying && !item.IsBuying && !edit.editing);
		// With cancelling disabled Cancel is ignored, and only leaving edit mode ends buying, also
		// clearing BuyingItem.
		buying.CanCancelBuyingMode = false;
		buying.EnterBuyingMode(item);
		Host.Press("Cancel");
		Host.Frame();
		Assert.True(buying.IsBuying && edit.editing);
		Managers.Objects.EditManager.ExitEditMode();
		Assert.True(!buying.IsBuying && !item.IsBuying && buying.BuyingItem == null && !edit.editing);
	}

	[Fact]
	public void SwapsMoveTheGemsAndGiveTheGiftOnce() {
		EnterCave();
		CaveJewelerySwapManager swap = CaveJewelerySwapManager.GetInstance();
		Chest c1 = Find<Chest>("Chest1"), c2 = Find<Chest>("Chest2"), jewels = Find<Chest>("JeweleryChest");
		List<bool> swaps = new List<bool>();
		swap.Swap += toCave => swaps.Add(toCave);
		// Both cave chests hold two gems and c1 shows only one of its gems.
		c1.capacity = c2.capacity = 2;
		c1.maxDisplayedGems = 1;
		swap.SwapToJewelery();
		// Swapping to the jewelery view moves all three gems into JeweleryChest and hands the UI
		// camera to the jewelery camera.
		Assert.Equal(new[] { 0, 0, 3 }, Counts(c1, c2, jewels));
		Assert.True(!Managers.Objects.CaveCamera.enabled && Managers.Objects.JeweleryCamera.enabled);
		Assert.Same(Managers.Objects.JeweleryCamera, UIManager.instance.uiCameras[0].camera);
		swap.SwapToCave();
		// Returning fills chests in order up to capacity: 2 into c1, 1 into c2, with only one of
		// c1's gems rendered.
		Assert.Equal(new[] { 2, 1, 0 }, Counts(c1, c2, jewels));
		Assert.Single(c1.GetAllGems(), g => g.GetComponentInChildren<Renderer>().enabled);
		Assert.True(Managers.Objects.CaveCamera.enabled && !Managers.Objects.JeweleryCamera.enabled);
		// After a new day the next swap gathers 6 gems, three more than before.
		CaveGameManager.GetInstance().StartDay();
		Host.Frame();
		swap.SwapToJewelery();
		Assert.Equal(new[] { 0, 0, 6 }, Counts(c1, c2, jewels));
		// Gems resting in the jewelery chest have their cursor action deactivated.
		Assert.True(jewels.GetAllGems().All(g => g.GetComponent<ChangeCursorAction>().deactivated));
		swap.SwapToCave();
		// Only 4 of the 6 gems fit, so 2 stay behind and a "Not enough cave chests" line is
		// logged.
		Assert.Equal(new[] { 2, 2, 2 }, Counts(c1, c2, jewels));
		Assert.Contains("Not enough cave chests", Output);
		swap.SwapToJewelery();
		Assert.Equal(new[] { 0, 0, 6 }, Counts(c1, c2, jewels));
		// No gift arrives on the later swap, and Swap reports each direction in order, true
		// meaning toward the cave.
		Assert.Equal(new[] { false, true, false, true, false }, swaps);
	}

	[Fact]
	public void ChestsAreCountedRegisteredPricedAndRestored() {
		EnterCave();
		ChestManager chests = ChestManager.GetInstance();
		GameObject c1 = GameObject.Find("Chest1"), c2 = GameObject.Find("Chest2"), c3 = Scenes.Make("Chest3");
		Scenes.Add<Chest>(c3).capacity = 1;
		int number = 0;
		chests.ChestNumberChanged += n => number = n;
		// The new Chest3 is not counted until it is registered.
		Assert.Equal(new[] { c1, c2 }, chests.GetAllCaveChests());
		// The price rises by 100 per registered chest: 200 with two, 300 with three.
		Assert.Equal(200, chests.GetNextChestPrice());
		for (int i = 0; i < 5; i++)
			Gem(c1);
		Assert.Equal(5, chests.GetOverallCollectedGemCount());
		// Five gems fill c1, so c2 is the first chest with room.
		Assert.Same(c2, chests.GetNotFullCaveChest());
		chests.RegisterCaveChest(c3);
		Assert.True(number == 3 && c3.transform.parent == chests.Chests.transform);
		// Capacity 11 is c1 and c2's 10 plus Chest3's 1.
		Assert.Equal(new[] { 11, 300 }, new[] { chests.GetOverallChestsCapacity(), chests.GetNextChestPrice() });
		chests.UnregisterCaveChest(c2);
		Gem(c3);
		// Unregistering drops the parent and the count; with c2 gone and the single-slot c3
		// filled, no chest has room.
		Assert.True(number == 2 && c2.transform.parent == null && chests.GetNotFullCaveChest() == null);
		// Random picks come only from registered chests, and fifty of them reach both.
		Assert.True(new HashSet<GameObject>(Enumerable.Range(0, 50).Select(i => chests.GetRandomChest())).SetEquals(new[] { c1, c3 }));
		GameObject stray = Gem(null);
		// Restore parents the loose gem under the jewelery chest while c1 keeps its five.
		chests.Restore();
		Assert.Same(chests.ChestJewelery.transform, stray.transform.parent);
		Assert.Equal(new[] { 5, 4 }, Counts(c1.GetComponent<Chest>(), chests.ChestJewelery.GetComponent<Chest>()));
	}

	[Fact]
	public void CreaturesSleepAtNightAndDebrisFollowsTheGnomes() {
		EnterCave();
		CaveGameManager game = CaveGameManager.GetInstance();
		GnomeCoordinator g1 = Find<GnomeCoordinator>("Gnome1"), g2 = Find<GnomeCoordinator>("Gnome2");
		Collider nest = Find<Collider>("Nest2"), d1 = Find<Collider>("Debris1"), d2 = Find<Collider>("Debris2");
		// Night puts both gnomes to sleep and opens the nest collider; StartDay undoes both.
		game.StartNight();
		Host.Frame();
		Assert.True(g1.sleeping && g2.sleeping && nest.enabled);
		game.StartDay();
		Host.Frame();
		Assert.True(!g1.sleeping && !g2.sleeping && !nest.enabled);
		// Debris colliders switch off only once every gnome is engaged and come back when any is
		// freed; that free gnome is the one GetNonEngagedGnome returns.
		g1.Engaged = true;
		Assert.True(d1.enabled && d2.enabled);
		g2.Engaged = true;
		Assert.False(d1.enabled || d2.enabled);
		g2.Engaged = false;
		Assert.True(d1.enabled && d2.enabled);
		Assert.Same(g2, CreatureManager.GetInstance().GetNonEngagedGnome());
	}
}

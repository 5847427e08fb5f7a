/*
 * Drives one cave's day/night cycle and its completion. Clock events trigger night, dusk and the
 * near-finish sound. StartNight and StartDay run coroutines that flip isDay, notify the GUI,
 * dragon, hero and creature managers, and wait one frame. They then write this cave's state to
 * SaveDataContainer, save, update the daily deal, swap the phone UI and raise NightStarted or
 * DayStarted last. ChapterDone records the finish, reports the day count, saves and additively
 * loads nextSceneName.
 */
using UnityEngine;
using System.Collections;

public class CaveGameManager : MonoBehaviour {
	
	/// <summary>
	/// Starts true, so the cave is in day until StartNight runs.
	/// </summary>
	bool isDay = true;
	public bool lastChapter = false;
	/// <summary>
	/// thisCaveIndex keys every SaveDataContainer call, the save and the chapter report.
	/// nextCaveIndex is used only to raise LastCave.
	/// </summary>
	public int thisCaveIndex = 1;
	public int nextCaveIndex = 2;
	public string nextSceneName = "cinematicsName";
	
	private static CaveGameManager instance = null;
	public static CaveGameManager GetInstance() {
		if (instance == null) {
			instance = UnityEngine.Object.FindObjectOfType (typeof(CaveGameManager)) as CaveGameManager;
			if (instance == null) {
				Debug.LogError("No CaveGameManager found!");
			}
		}
		return instance;
	}
	
	// Use this for initialization
	void Start () {
		// Subscribed once in Start and never removed: TimeIsUp begins night, HalfWayThrough begins
		// dusk.
		Managers.Objects.Clock.GetComponent<Clock>().TimeIsUp += StartNight;
		Managers.Objects.Clock.GetComponent<Clock>().HalfWayThrough += StartDusk;
		Managers.Objects.Clock.GetComponent<Clock>().FinishIsNear += FinishIsNear;
	}
	
	void FinishIsNear() {
		Managers.Audio.DayFinishes.Play();
	}
	
	public delegate void DayNightHandler();
	
	public event DayNightHandler DayStarted;
	public event DayNightHandler NightStarted;
	
	public bool IsDay {
		get { return isDay; }
	}
	
	public bool IsNight {
		get { return !isDay; }
	}
	
	public void StartNight() {
	  StartCoroutine(StartNightCoroutine());
	}
	
	IEnumerator StartNightCoroutine() {
		// isDay is cleared before any manager is notified, so IsNight already reads true during
		// those calls.
		isDay = false;

		Managers.Audio.NightFall.Play();

		Managers.Gui.NightStarted();
		Managers.Objects.DragonManager.NightStarted();
		Managers.Objects.CreatureManager.NightStarted();
	 
		// HeroManager can be absent, at night as by day.
		if (Managers.Objects.HeroManager != null)
			Managers.Objects.HeroManager.NightStarted();
		
		Managers.Food.Clear();
		
		Managers.Objects.SweepingFloor.GetComponent<SweepingFloorScript>().Sweep();
		
		if (Managers.Objects.Chef != null)
			Managers.Objects.Chef.Sleep();
		
		// Night-scoped achievement counters restart at each nightfall, while NoDragonDeathInDays
		// goes up by one per night started.
		Managers.Objects.Achievements.GemsUsedInNight = 0;
		Managers.Objects.Achievements.MoneyEarnedInNight = 0;
		Managers.Objects.Achievements.NoDragonDeathInDays ++;
		
		CursorManager.Instance.ShowDefaultCursor();
		// Waits one frame, so saving, the deal selection and the NightStarted event happen in the
		// frame after the managers were notified.
		yield return 0;

		// Records that the player is in this cave, at night, on the current day, before SaveGame
		// writes the chapter.
		SaveDataContainer.Instance.SetInCave (thisCaveIndex, true);
		SaveDataContainer.Instance.SetDayInCave(thisCaveIndex, false);
		SaveDataContainer.Instance.SetDaysElapsedInCave(thisCaveIndex, Managers.Objects.DayCounter.Day);
		
		SaveGame();
		
		DailyDealManager.Instance.SelectDailyDeal();
		
		Managers.Objects.IPhoneManager.SwapFromDayToNight();
		
		// Raised only after saving and the phone UI swap.
		if (NightStarted != null)
			NightStarted();
	}
	
	public void StartDay() {
	  StartCoroutine(StartDayCoroutine());
	}
	
	IEnumerator StartDayCoroutine() {
		// Set before notifying managers, mirroring the night path.
		isDay = true;

		Managers.Audio.Sunrise.Play();
		
		Managers.Objects.EditManager.ExitEditMode();

		Managers.Gui.DayStarted();
		Managers.Objects.DragonManager.DayStarted();
		if (Managers.Objects.HeroManager != null)
			Managers.Objects.HeroManager.DayStarted();
		Managers.Objects.CreatureManager.DayStarted();

		if (Managers.Objects.Chef != null)
			Managers.Objects.Chef.WakeUp();

      CursorManager.Instance.ShowDefaultCursor();
      // Same one-frame wait as at nightfall before saving.
      yield return 0;

		SaveDataContainer.Instance.SetInCave (thisCaveIndex, true);
		SaveDataContainer.Instance.SetDayInCave(thisCaveIndex, true);
		SaveDataContainer.Instance.SetDaysElapsedInCave(thisCaveIndex, Managers.Objects.DayCounter.Day);
		
		SaveGame();
	 	
		// The deal picked by SelectDailyDeal at nightfall is resolved here at daybreak.
		DailyDealManager.Instance.ResolveDeal();
		
		Managers.Objects.IPhoneManager.SwapFromNightToDay();
		
		if (DayStarted != null)
			DayStarted();
	}
	
	void StartDusk() {
		Managers.Gui.DuskStarted();
	}
	
    public void SetProgressInCave(float progress) {
        SaveDataContainer.Instance.SetProgressInCave(thisCaveIndex, progress);
    }
  
	public void SaveGame() {
		GameUtils.SaveGameChapter(thisCaveIndex);
	}
  
    public bool IsThisCaveFinished() {
        return SaveDataContainer.Instance.CaveFinished(thisCaveIndex);
    }
  
    public void ChapterDone() {
        StartCoroutine(ChapterDoneCoroutine());
    }
  
    IEnumerator ChapterDoneCoroutine() {
        // LastCave only grows. With LastCave 3 and nextCaveIndex 2, it stays 3.
        if (nextCaveIndex > SaveDataContainer.Instance.LastCave)
          SaveDataContainer.Instance.LastCave = nextCaveIndex;

        SaveDataContainer.Instance.SetCaveFinished (thisCaveIndex, true);
        SaveDataContainer.Instance.SetDaysToFinishCave(thisCaveIndex, Managers.Objects.DayCounter.Day);
		
		if(GCLogin.GetInstance() != null) {
			// Only cave indices 1 to 4 are reported; any other index skips the report.
			switch(thisCaveIndex) {
			case 1:
				GCLogin.GetInstance ().reportDayCount(Managers.Objects.DayCounter.Day, GCLogin.CHAPTERS.CHAPTER1);
				break;
			case 2:
				GCLogin.GetInstance ().reportDayCount(Managers.Objects.DayCounter.Day, GCLogin.CHAPTERS.CHAPTER2);
				break;
			case 3:
				GCLogin.GetInstance ().reportDayCount(Managers.Objects.DayCounter.Day, GCLogin.CHAPTERS.CHAPTER3);
				break;
			case 4:
				GCLogin.GetInstance ().reportDayCount(Managers.Objects.DayCounter.Day, GCLogin.CHAPTERS.CHAPTER4);
				break;
			};
		}
	  
		// For the last chapter, the delay before loading is 3.0 + 0.2 = 3.2 seconds, against 0.2
		// otherwise.
		if (lastChapter) {
			Managers.Objects.Achievements.GameCompleted = true;
			yield return new WaitForSeconds(3.0f); 
		} 

		SaveGame();
		
		yield return new WaitForSeconds(0.2f);

        // An object named "DELETE_CAVE" is destroyed if present, because LoadLevelAdditive keeps
        // the current scene's objects alive.
        GameObject oldShit = GameObject.Find("DELETE_CAVE");

        if (oldShit != null) {
            MonoBehaviour.Destroy(oldShit);
        } 
		
        Application.LoadLevelAdditive(nextSceneName);
	}
}

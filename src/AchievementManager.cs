/*
 * Tracks progress counters and flags and raises an event at the moment a value crosses its
 * threshold. Callers assign the public properties. Each setter stores the new value, then passes
 * the old and new values to its Check method, which uses EarnedAchievementNow and invokes the
 * event only if it has subscribers. Cumulative counters fire again on every new upward crossing.
 * The night, cave and chain checks also set a public AlreadyEarned flag that blocks repeats until
 * Clear. GetInstance lazily finds and caches the scene instance.
 */
using UnityEngine;


public class AchievementManager : MonoBehaviour
{
	/// <summary>
	/// Handlers get no arguments; a subscriber knows which achievement fired only by which event it
	/// is attached to.
	/// </summary>
	public delegate void AchievementEarnedHandler();
	public event AchievementEarnedHandler AchievementGemsCollectedEarned;
	public event AchievementEarnedHandler AchievementMoneyEarnedEarned;
	public event AchievementEarnedHandler AchievementJewelsForgedEarned;
	public event AchievementEarnedHandler AchievementTrollKillsEarned;
	public event AchievementEarnedHandler AchievementDebrisRemovedEarned;
	
	public event AchievementEarnedHandler AchievementGemsUsedInNightEarned;
	public event AchievementEarnedHandler AchievementMoneyEarnedInNightEarned;
	public event AchievementEarnedHandler AchievementNoDragonDeathInDaysEarned;
	public event AchievementEarnedHandler AchievementCavePopulationEarned;
	public event AchievementEarnedHandler AchievementHeroesChainedInRowEarned;
	public event AchievementEarnedHandler AchievementWormFoundEarned;
	public event AchievementEarnedHandler AchievementGameCompletedEarned;
	
	/// <summary>
	/// Thresholds reached by moving from below to at or above them. Example: with 100, setting
	/// GemsCollected from 99 to 100 fires the event, but 100 to 101 does not.
	/// </summary>
	public int gemCollectedAchievement = 100;
	public int moneyEarnedAchievement = 1000;
	public int jewelsForgedAchievement = 50;
	public int trollKillsAchievement = 20;
	public int debrisRemovedAchievement = 30;
	public int gemsUsedInNightAchievement = 30;
	public int moneyEarnedInNightAchievement = 100;
	public int noDragonDeathInDaysAchievement = 10;
	public int cavePopulationAchievement = 15;
	public int heroesChainedInRowAchievement = 8;
	
	/// <summary>
	/// Cached by GetInstance; it stays null, and the lookup is retried, while no AchievementManager
	/// exists.
	/// </summary>
	static AchievementManager instance = null;
	
	
	private int gemsCollected = 0;
	private int moneyEarned = 0;
	private int jewelsForged = 0;
	private int trollKills = 0;
	private int debrisRemoved = 0;

	/// <summary>
	/// These public flags can be set from outside; while one is true, its check never raises the
	/// event again, however the counter moves, until Clear resets it.
	/// </summary>
	public bool gemsUsedInNightAlreadyEarned = false;
	private int gemsUsedInNight = 0;
	public bool moneyEarnedInNightAlreadyEarned = false;
	private int moneyEarnedInNight = 0;
	/// <summary>
	/// Starts at -1, and Clear restores -1. With a threshold of 10, the event fires only on the
	/// assignment that first reaches 10 or more.
	/// </summary>
	private int noDragonDeathInDays = -1;
	public bool noDragonDeathInDaysAlreadyEarned = false;
	public bool cavePopulationAlreadyEarned =false;
	private int cavePopulation = 0;
	public bool heroesChainedInRowAlreadyEarned =false;
	private int heroesChainedInRow = 0;
	private bool wormFound = false;
	private bool gameCompleted = false;
	
	/// <summary>
	/// FindObjectOfType runs only while nothing is cached. If several managers exist, whichever it
	/// finds first is used from then on. If none exists, it logs an error and returns null.
	/// </summary>
	public static AchievementManager GetInstance()
	{
		if (instance == null) {
			instance = FindObjectOfType(typeof(AchievementManager)) as AchievementManager;
			if(instance == null) {
				Debug.LogError("No AchievementManager found!");
			}
		}
		return instance;
	}
	
	
	/// <summary>
	/// The first five values are derived from the live counters, so lowering a counter below its
	/// threshold makes them report false again; the flag-based ones stay true once set.
	/// </summary>
	public bool AchievementGemsCollectedAlreadyEarned { get { return GemsCollected >= gemCollectedAchievement; } }
	public bool AchievementMoneyEarnedAlreadyEarned { get { return MoneyEarned >= moneyEarnedAchievement; } }
	public bool AchievementJewelsForgedAlreadyEarned { get { return JewelsForged >= jewelsForgedAchievement; } }
	public bool AchievementTrollKillsAlreadyEarned { get { return TrollKills >= trollKillsAchievement; } }
	public bool AchievementDebrisRemovedAlreadyEarned { get { return DebrisRemoved >= debrisRemovedAchievement; } }
	public bool AchievementGemsUsedInNightAlreadyEarned { get { return gemsUsedInNightAlreadyEarned; } }
	public bool AchievementMoneyEarnedInNightAlreadyEarned { get { return moneyEarnedInNightAlreadyEarned; } }
	public bool AchievementNoDragonDeathAlreadyEarned { get { return noDragonDeathInDaysAlreadyEarned; } }
	public bool AchievementCavePopulationAlreadyEarned { get { return cavePopulationAlreadyEarned; } }
	public bool AchievementHeroesChainedInRowAlreadyEarned { get { return heroesChainedInRowAlreadyEarned; } }
	public bool AchievementWormFoundAlreadyEarned { get { return WormFound; } }
	public bool AchievementGameCompletedAlreadyEarned { get { return GameCompleted; } }
		
	/// <summary>
	/// The value is stored before the check runs, so a handler that reads the property sees the new
	/// value. Nothing stops a lower value; for example, GemsCollected += 5 goes through this setter
	/// and is checked as one step.
	/// </summary>
	public int GemsCollected {
		get { return gemsCollected; }
		set { int oldValue = gemsCollected; gemsCollected = value; CheckForGemCollectedAchievement(oldValue, gemsCollected); }
	}
	public int MoneyEarned {
		get { return moneyEarned; }
		set { int oldValue = moneyEarned; moneyEarned = value; CheckForMoneyEarnedAchievement(oldValue, moneyEarned); }
	}
	public int JewelsForged {
		get { return jewelsForged; }
		set { int oldValue = jewelsForged; jewelsForged = value; CheckForJewelsForgedAchievement(oldValue, jewelsForged); }
	}
	public int TrollKills {
		get { return trollKills; }
		set { int oldValue = trollKills; trollKills = value; CheckForTrollKillsAchievement(oldValue, trollKills); }
	}
	public int DebrisRemoved {
		get { return debrisRemoved; }
		set { int oldValue = debrisRemoved; debrisRemoved = value; CheckForDebrisRemovedAchievement(oldValue, debrisRemoved); }
	}
	
	//Night achievements
	public int GemsUsedInNight {
		get { return gemsUsedInNight; }
		set { int oldValue = gemsUsedInNight; gemsUsedInNight = value; CheckForGemsUsedInNightAchievement(oldValue, gemsUsedInNight); }
	}
	public int MoneyEarnedInNight {
		get { return moneyEarnedInNight; }
		set { int oldValue = moneyEarnedInNight; moneyEarnedInNight = value; CheckForMoneyEarnedInNightAchievement(oldValue, moneyEarnedInNight); }
	}
	public int NoDragonDeathInDays {
		get { return noDragonDeathInDays; }
		set { int oldValue = noDragonDeathInDays; noDragonDeathInDays = value; CheckForNoDragonDeathInDaysAchievement(oldValue, noDragonDeathInDays); }
	}
	public int CavePopulation {
		get { return cavePopulation;}
		set { int oldValue = cavePopulation; cavePopulation = value; CheckForCavePopulationAchievement(oldValue, cavePopulation); }
	}
	public int HeroesChainedInRow {
		get { return heroesChainedInRow; }
		set { int oldValue = heroesChainedInRow; heroesChainedInRow = value; CheckForHeroesChainedInRowAchievement(oldValue, heroesChainedInRow); }
	}
	public bool WormFound {
		get { return wormFound; }
		set { bool oldValue = wormFound; wormFound = value; CheckForWormFoundAchievement(oldValue, wormFound); }
	}
	public bool GameCompleted {
		get { return gameCompleted; }
		set { bool oldValue = gameCompleted; gameCompleted = value; CheckForGameCompletedAchievement(oldValue, gameCompleted); }
	}
	
	
	/// <summary>
	/// There is no flag here, so the event fires on every upward crossing. Example: MoneyEarned
	/// 1200 → 500 → 1000 fires again on the second step, because 500 &lt; 1000 and 1000 ≥ 1000.
	/// </summary>
	private void CheckForGemCollectedAchievement(int oldValue, int newValue) {
		if(EarnedAchievementNow(gemCollectedAchievement, oldValue, newValue)) {
			if(AchievementGemsCollectedEarned != null) {
				AchievementGemsCollectedEarned();
			}
		}
	}
	private void CheckForMoneyEarnedAchievement(int oldValue, int newValue) {
		if(EarnedAchievementNow(moneyEarnedAchievement, oldValue, newValue)) {
			if(AchievementMoneyEarnedEarned != null) {
				AchievementMoneyEarnedEarned();
			}
		}
	}
	private void CheckForJewelsForgedAchievement(int oldValue, int newValue) {
		if(EarnedAchievementNow(jewelsForgedAchievement, oldValue, newValue)) {
			if(AchievementJewelsForgedEarned != null) {
				AchievementJewelsForgedEarned();
			}
		}
	}
	private void CheckForTrollKillsAchievement(int oldValue, int newValue) {
		if(EarnedAchievementNow(trollKillsAchievement, oldValue, newValue)) {
			if(AchievementTrollKillsEarned != null) {
				AchievementTrollKillsEarned();
			}
		}
	}
	private void CheckForDebrisRemovedAchievement(int oldValue, int newValue) {
		if(EarnedAchievementNow(debrisRemovedAchievement, oldValue, newValue)) {
			if(AchievementDebrisRemovedEarned != null) {
				AchievementDebrisRemovedEarned();
			}
		}
	}

	//Night Achievements
	private void CheckForGemsUsedInNightAchievement(int oldValue, int newValue) {
		// The flag is set before the event is invoked, so a handler that assigns GemsUsedInNight
		// again cannot make this check fire a second time.
		if(!gemsUsedInNightAlreadyEarned && EarnedAchievementNow(gemsUsedInNightAchievement, oldValue, newValue)) {
			gemsUsedInNightAlreadyEarned = true;
			if(AchievementGemsUsedInNightEarned != null) {
				AchievementGemsUsedInNightEarned();
			}
		}
	}
	private void CheckForMoneyEarnedInNightAchievement(int oldValue, int newValue) {
		if(!moneyEarnedInNightAlreadyEarned && EarnedAchievementNow(moneyEarnedInNightAchievement, oldValue, newValue)) {
			moneyEarnedInNightAlreadyEarned = true;
			if(AchievementMoneyEarnedInNightEarned != null) {
				AchievementMoneyEarnedInNightEarned();
			}
		}
	}
	private void CheckForNoDragonDeathInDaysAchievement(int oldValue, int newValue) {
		if(!noDragonDeathInDaysAlreadyEarned && EarnedAchievementNow(noDragonDeathInDaysAchievement, oldValue, newValue)) {
			noDragonDeathInDaysAlreadyEarned = true;
			if(AchievementNoDragonDeathInDaysEarned != null) {
				AchievementNoDragonDeathInDaysEarned();
			}
		}
	}
	private void CheckForCavePopulationAchievement(int oldValue, int newValue) {
		if(!cavePopulationAlreadyEarned && EarnedAchievementNow(cavePopulationAchievement, oldValue, newValue)) {
			cavePopulationAlreadyEarned = true;
			if(AchievementCavePopulationEarned != null) {
				AchievementCavePopulationEarned();
			}
		}
	}
	
	private void CheckForHeroesChainedInRowAchievement(int oldValue, int newValue) {
		if(!heroesChainedInRowAlreadyEarned && EarnedAchievementNow(heroesChainedInRowAchievement, oldValue, newValue)) {
			heroesChainedInRowAlreadyEarned = true;
			if(AchievementHeroesChainedInRowEarned != null) {
				AchievementHeroesChainedInRowEarned();
			}
		}
	}
	//Unique achievements
	private void CheckForWormFoundAchievement(bool oldValue, bool newValue) {
		// Fires only on a false → true change. Setting true again does nothing, and setting false
		// does nothing. Setting false and then true fires again.
		if(EarnedAchievementNow(oldValue, newValue)) {
			if(AchievementWormFoundEarned != null) {
				AchievementWormFoundEarned();
			}
		}
	}

	private void CheckForGameCompletedAchievement(bool oldValue, bool newValue) {
		if(EarnedAchievementNow(oldValue, newValue)) {
			if(AchievementGameCompletedEarned != null) {
				AchievementGameCompletedEarned();
			}
		}
	}
	
	
	/// <summary>
	/// One step can fire at most once, and a jump past the threshold still counts. Example:
	/// threshold 100, 20 → 500 fires, while 500 → 600 and 120 → 80 do not.
	/// </summary>
	private bool EarnedAchievementNow(int achievementValue, int oldValue, int newValue) {
		return oldValue < achievementValue && newValue >= achievementValue;
	}
	private bool EarnedAchievementNow(bool oldValue, bool newValue) {
		return oldValue == false && newValue == true;
	}
	
	/// <summary>
	/// Writes the backing fields directly, bypassing the setters, so no Check runs and no event
	/// fires during the reset. Event subscriptions are left in place.
	/// </summary>
	public void Clear()
	{
		gemsCollected = 0;
		moneyEarned = 0;
		jewelsForged = 0;
		trollKills = 0;
		debrisRemoved = 0;
		gemsUsedInNightAlreadyEarned = false;
		gemsUsedInNight = 0;
		moneyEarnedInNightAlreadyEarned = false;
		moneyEarnedInNight = 0;
		noDragonDeathInDaysAlreadyEarned = false;
		noDragonDeathInDays = -1;
		cavePopulationAlreadyEarned = false;
		cavePopulation = 0;
		heroesChainedInRowAlreadyEarned = false;
		heroesChainedInRow = 0;
		wormFound = false;
		gameCompleted = false;
	}
}

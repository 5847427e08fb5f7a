/*
 * Shows a popup and plays a sound when an achievement is earned. Start waits briefly, then
 * subscribes one handler to each of the twelve achievement events on the AchievementManager
 * instance. Each handler passes a string identifier to GCLogin's reportNewAchievement and then
 * calls ShowAchievement with its own prefab. ShowAchievement spawns that prefab, plays the clip
 * and schedules the popup's removal. The event-to-identifier-to-prefab pairing exists only in
 * these handlers, so all three must be kept aligned when one changes.
 */
using UnityEngine;
using System.Collections;

public class AchievementDisplayer : MonoBehaviour {
	/// <summary>
	/// Assigned to this object's AudioSource on every popup, so the GameObject needs an AudioSource
	/// component.
	/// </summary>
	public AudioClip achievementEarnedSound;

	public GameObject achievementGemsInNightPrefab;
	public GameObject achievementHeroesChainedPrefab;
	public GameObject achievementMoneyInNightPrefab;
	public GameObject achievementGemsCollectedPrefab;
	public GameObject achievementMoneyEarnedPrefab;
	public GameObject achievementNoDragonDeathPrefab;
	public GameObject achievementWormPrefab;
	public GameObject achievementGameCompletedPrefab;
	public GameObject achievementDebrisPrefab;
	public GameObject achievementPopulationPrefab;
	public GameObject achievementTrollKillsPrefab;
	public GameObject achievementJewelsForgedPrefab;
	/// <summary>
	/// Every popup is spawned at this one position, so two achievements earned close together
	/// overlap on screen.
	/// </summary>
	public Vector3 achievementPosition = Vector3.zero;
	/// <summary>
	/// Seconds a spawned popup lives before Destroy removes it.
	/// </summary>
	public float achievementShowTime = 3.0f;

	/// <summary>
	/// Seconds Start waits before subscribing; achievement events raised during this window reach
	/// none of the handlers here.
	/// </summary>
	private float ignoranceTime = 1.0f;
	
	/// <summary>
	/// Unity runs an IEnumerator Start as a coroutine, so the yield delays the subscriptions
	/// without blocking the frame. If GetInstance finds no manager it returns null, and the first
	/// += below then throws a NullReferenceException.
	/// </summary>
	private IEnumerator Start () {
		yield return new WaitForSeconds(ignoranceTime);
		
		AchievementManager am = AchievementManager.GetInstance();
		am.AchievementGemsUsedInNightEarned += new AchievementManager.AchievementEarnedHandler(ShowGemsInNightAchievement);
		am.AchievementHeroesChainedInRowEarned += new AchievementManager.AchievementEarnedHandler(ShowHeroesChainedAchievement);
		am.AchievementMoneyEarnedInNightEarned += new AchievementManager.AchievementEarnedHandler(ShowMoneyInNightAchievement);
		am.AchievementGemsCollectedEarned += new AchievementManager.AchievementEarnedHandler(ShowGemsCollectedAchievement);
		am.AchievementMoneyEarnedEarned += new AchievementManager.AchievementEarnedHandler(ShowMoneyEarnedAchievement);
		am.AchievementNoDragonDeathInDaysEarned += new AchievementManager.AchievementEarnedHandler(ShowNoDragonDeathAchievement);
		am.AchievementWormFoundEarned += new AchievementManager.AchievementEarnedHandler(ShowWormAchievement);
		am.AchievementGameCompletedEarned += new AchievementManager.AchievementEarnedHandler(ShowGameCompletedAchievement);
		am.AchievementDebrisRemovedEarned += new AchievementManager.AchievementEarnedHandler(ShowDebrisAchievement);
		am.AchievementCavePopulationEarned += new AchievementManager.AchievementEarnedHandler(ShowPopulationAchievement);
		am.AchievementTrollKillsEarned += new AchievementManager.AchievementEarnedHandler(ShowTrollKillsAchievement);
		am.AchievementJewelsForgedEarned += new AchievementManager.AchievementEarnedHandler(ShowJewelsForgedAchievement);
	}
	
	void ShowGemsInNightAchievement() {
		GCLogin.GetInstance ().reportNewAchievement("10");
		ShowAchievement(achievementGemsInNightPrefab);
	}

	void ShowHeroesChainedAchievement() {
		GCLogin.GetInstance ().reportNewAchievement("11");
		ShowAchievement (achievementHeroesChainedPrefab);
	}
	
	void ShowMoneyInNightAchievement() {
		GCLogin.GetInstance ().reportNewAchievement("4");
		ShowAchievement(achievementMoneyInNightPrefab);
	}
	
	void ShowGemsCollectedAchievement() {
		GCLogin.GetInstance ().reportNewAchievement("2");
		ShowAchievement(achievementGemsCollectedPrefab);
	}
	
	void ShowMoneyEarnedAchievement() {
		GCLogin.GetInstance ().reportNewAchievement("9");
		ShowAchievement(achievementMoneyEarnedPrefab);
	}
	
	void ShowNoDragonDeathAchievement() {
		GCLogin.GetInstance ().reportNewAchievement("7");
		ShowAchievement(achievementNoDragonDeathPrefab);
	}
	
	void ShowWormAchievement() {
		GCLogin.GetInstance ().reportNewAchievement("8");
		ShowAchievement(achievementWormPrefab);
	}
	
	void ShowGameCompletedAchievement() {
		GCLogin.GetInstance ().reportNewAchievement("1");
		ShowAchievement(achievementGameCompletedPrefab);
	}
	
	void ShowDebrisAchievement() {
		GCLogin.GetInstance ().reportNewAchievement("3");
		ShowAchievement(achievementDebrisPrefab);
	}

	void ShowPopulationAchievement() {
		GCLogin.GetInstance ().reportNewAchievement("12");
		ShowAchievement(achievementPopulationPrefab);
	}
	
	void ShowTrollKillsAchievement() {
		GCLogin.GetInstance ().reportNewAchievement("5");
		ShowAchievement(achievementTrollKillsPrefab);
	}
	
	void ShowJewelsForgedAchievement() {
		GCLogin.GetInstance ().reportNewAchievement("6");
		ShowAchievement(achievementJewelsForgedPrefab);
	}

	/// <summary>
	/// Destroy with a delay schedules the removal, so no reference to the popup is kept. Changing
	/// the clip and calling Play restarts the sound from the beginning, so a second achievement
	/// cuts off the first one's sound.
	/// </summary>
	void ShowAchievement(GameObject achievementPrefab) {
		GameObject currentAchivement = (GameObject) Instantiate(achievementPrefab, achievementPosition, Quaternion.identity);
		audio.clip = achievementEarnedSound;
		audio.Play();
		
		Destroy (currentAchivement, achievementShowTime);
	}
} // class

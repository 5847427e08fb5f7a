/*
 * Keeps a lazily built list of cave chest objects, found by the "Chest" tag on first use and
 * changed by register/unregister. Also caches lookups of the "Chests" parent and the jewelery
 * chest. Gem counts and capacities are summed over that list, and chests are chosen from it for
 * new gems. ChestNumberChanged fires whenever the list is rebuilt or changes; GemCountChanged
 * fires only when TriggerGemCountChanged is called.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChestManager : MonoBehaviour {
	GameObject chests;
	GameObject chestJewelery;
	IList<GameObject> chestsCave;
	
	private static ChestManager instance = null;
	public static ChestManager GetInstance() {
		if (instance == null) {
			instance = UnityEngine.Object.FindObjectOfType (typeof(ChestManager)) as ChestManager;
			if (instance == null) {
				Debug.LogError("No ChestManager found!");
			}
		}
		return instance;
	}
	
	private GemScript[] GetAllGems() {
		return (GemScript[]) GameObject.FindObjectsOfType(typeof(GemScript));
	}
	
	/// <summary>
	/// Rebuilds the chest list from the scene and restores each chest. Any gem left at the scene
	/// root then moves into the jewelery chest, and listeners hear of the new count.
	/// </summary>
	public void Restore() {
		FindAndFillCaveChests();
		
		foreach (GameObject chest in GetAllCaveChests()) {
			chest.GetComponent<Chest>().Restore();
		}
		
		GemScript[] gems = GetAllGems();
		
		foreach (GemScript gem in gems) {
			// A transform that is its own root has no parent, so the gem sits in no chest.
			if (gem.transform.root == gem.transform) {
				Managers.Objects.CaveJewelerySwapManager.PutGemInJeweleryChest(gem);
			}
		}
		
		TriggerGemCountChanged();
	}
	
	public delegate void ChestNumberChangedHander(int number);
	public delegate void GemCountChangedHander();
	
	public event ChestNumberChangedHander ChestNumberChanged;
	public event GemCountChangedHander GemCountChanged;
	
	public void TriggerGemCountChanged() {
		if (GemCountChanged != null)
			GemCountChanged();
	}
	
	public int GetOverallCollectedGemCount() {
		int numberOfGems = 0;
		
		foreach(GameObject chest in GetAllCaveChests()) {
			numberOfGems += chest.GetComponent<Chest>().GetNumberOfGemsInChest();
		}
		
		return numberOfGems;
		
	}
	
	public int GetOverallChestsCapacity() {
		int capacity = 0;
		
		foreach(GameObject chest in GetAllCaveChests()) {
			capacity += chest.GetComponent<Chest>().Capacity;
		}
		
		return capacity;
	}
	
	public GameObject Chests { 
		get { 
			// Cached after the first successful Find; a null result is looked up again on the next
			// access.
			if (chests == null) {
				chests = GameObject.Find("Chests");
			}
			return chests; 
		}
	}
	
	public GameObject ChestJewelery { 
		get { 
			if (chestJewelery == null) {
				chestJewelery = GameObject.Find("JeweleryChest");
			}
			return chestJewelery; 
		}
	}

	/// <summary>
	/// Returns the stored list itself, so callers that add or remove items change this manager's
	/// list.
	/// </summary>
	public IList<GameObject> GetAllCaveChests() {
		if (chestsCave == null)
			FindAndFillCaveChests();
		
		return chestsCave; 
	}
	
	void FindAndFillCaveChests() {
		chestsCave = new List<GameObject>();

		foreach (GameObject go in GameObject.FindGameObjectsWithTag("Chest")) {
			chestsCave.Add(go);
		}

		if (ChestNumberChanged != null)
			ChestNumberChanged(chestsCave.Count);
	}
	
	public GameObject GetNotFullCaveChest() {
		foreach (GameObject chest in GetAllCaveChests()) {
			// Chests are tried in list order; null when every chest is full or there are none.
			if(!chest.GetComponent<Chest>().IsFull()) 
				return chest;
		} 
	
		return null;
	}
	
	public GameObject GetRandomChest() {
		if (GetAllCaveChests().Count == 0)
			return null;
		
		int randomChestId = UnityEngine.Random.Range(0, GetAllCaveChests().Count);
		
		return GetAllCaveChests()[randomChestId];
	}
	
	public void RegisterCaveChest(GameObject chest) {
		// Filling first ensures the tagged scene chests are in the list before this chest is
		// appended.
		if (chestsCave == null)
			FindAndFillCaveChests();
	  
		chestsCave.Add(chest);
		// The local position is saved and reapplied after reparenting, so the chest keeps the same
		// offset under "Chests".
		Vector3 local = chest.transform.localPosition;
		chest.transform.parent = Chests.transform;
		chest.transform.localPosition = local;
	  
		if (ChestNumberChanged != null)
			ChestNumberChanged(chestsCave.Count);
	}
  
	public void UnregisterCaveChest(GameObject chest) {
		// Before the list is built, unregistering does nothing, not even unparenting.
		if (chestsCave != null) {
			chestsCave.Remove(chest);
		    chest.transform.parent = null;
	  
			if (ChestNumberChanged != null)
				ChestNumberChanged(chestsCave.Count);
		}
	}
	
	public int GetNextChestPrice() {
		// Price grows 100 per existing chest: 3 chests give 300, none gives 0.
		return GetAllCaveChests().Count * 100;
	}
}

using UnityEngine;

public class Chest : MonoBehaviour {
	public int capacity = 10;
	public int maxDisplayedGems = 10;

	public int Capacity {
		get { return capacity; }
	}

	public bool IsFull() {
		return GetNumberOfGemsInChest() >= capacity;
	}

	// An array: callers move gems out while they walk it.
	public GemScript[] GetAllGems() {
		return GetComponentsInChildren<GemScript>();
	}

	public int GetNumberOfGemsInChest() {
		return GetAllGems().Length;
	}

	// Asked before the next gem is put into the chest.
	public bool ShouldBeNextGemDisplayed() {
		return GetNumberOfGemsInChest() < maxDisplayedGems;
	}

	public void RefreshGemsVisibility() {
		GemScript[] gems = GetAllGems();
		for (int i = 0; i < gems.Length; i++) {
			if (i < maxDisplayedGems)
				gems[i].EnableRenderer();
			else
				gems[i].DisableRenderer();
		}
	}

	public void Restore() {
		RefreshGemsVisibility();
	}
}

/*
 * Shows one deal picked at random and hides it again in ResolveDeal. The integer Random.Range
 * excludes its upper bound, so with two deals the index is 0 or 1; an empty array throws on
 * indexing.
 */
using UnityEngine;

public class DailyDealManager : MonoBehaviour {
	public GameObject[] deals;
	GameObject deal;

	static DailyDealManager instance = null;
	public static DailyDealManager Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType(typeof(DailyDealManager)) as DailyDealManager;
				if (instance == null) {
					Debug.LogError("No DailyDealManager found!");
				}
			}
			return instance;
		}
	}

	public void SelectDailyDeal() {
		// Only the latest pick is remembered, so a second call before ResolveDeal leaves the
		// earlier deal shown.
		deal = deals[Random.Range(0, deals.Length)];
		deal.SetActiveRecursively(true);
	}

	public void ResolveDeal() {
		if (deal != null)
			deal.SetActiveRecursively(false);
	}
}

using UnityEngine;

public class JeweleryGemScript : MonoBehaviour {
	// Enabled exactly on the gems that lie in the jewellery chest.
	public static void UpdateJeweleryGems() {
		Transform chest = Managers.Objects.ChestManager.ChestJewelery.transform;
		foreach (JeweleryGemScript gem in FindObjectsOfType(typeof(JeweleryGemScript)))
			gem.enabled = gem.transform.parent == chest;
	}
}

using UnityEngine;

public class SaveGameManager : MonoBehaviour {
	public static SaveGameManager instance;
	bool restoredGame = false;

	// Whether this cave began from a save.
	public bool RestoredGame {
		get { return restoredGame; }
	}

	void Awake () {
		instance = this;
	}

	// Use this for initialization
	void Start () {
		restoredGame = SaveDataContainer.Instance.InCave(CaveGameManager.GetInstance().thisCaveIndex);
		if (restoredGame)
			Managers.Objects.ChestManager.Restore();
	}
}

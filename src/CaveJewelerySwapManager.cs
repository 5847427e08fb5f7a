/*
 * Switches the view between the cave and the jewelery and moves gems with it. SwapToJewelery
 * enables only the jewelery camera and moves every gem from the cave chests into the jewelery
 * chest. It adds gift gems on the qualifying first entry and plays the fire sound. SwapToCave does
 * the reverse, filling cave chests in list order until they are full, stops the fire sound and
 * raises the gem-count event. Each swap ends by raising Swap, with true meaning the cave is now
 * shown.
 */
using UnityEngine;

public class CaveJewelerySwapManager : MonoBehaviour {
	
	private static CaveJewelerySwapManager instance = null;
	public static CaveJewelerySwapManager GetInstance() {
		if (instance == null) {
			instance = FindObjectOfType (typeof(CaveJewelerySwapManager)) as CaveJewelerySwapManager;
			if (instance == null) {
				Debug.LogError("No CaveJewelerySwapManager found!");
			}
		}
		return instance;
	}
	
	public GameObject giftGem;
	public int numberOfGiftGems = 3;
	
	/// <summary>
	/// Cleared only when gifts are actually created, so a first entry on day 0 or in a restored
	/// game leaves the gift for a later entry.
	/// </summary>
	bool firstJeweleryEnter = true;

	public delegate void SwapHandler(bool toCave);
	public event SwapHandler Swap;

	public void SwapToJewelery() {
		ChangeCameras(false);
		TransferGemsToJewelery();
		
		Managers.Objects.IPhoneManager.SwapFromCaveToJewelery();
		
		// Gift gems need a game not restored and a day above 0, and are given at most once per
		// instance.
		if (firstJeweleryEnter && !SaveGameManager.instance.RestoredGame && Managers.Objects.DayCounter.Day > 0) {
			firstJeweleryEnter = false;
			CreateGiftGems(numberOfGiftGems);
		}
		
		JeweleryGemScript.UpdateJeweleryGems();
		
		Managers.Objects.ChestManager.ChestJewelery.GetComponent<Chest>().RefreshGemsVisibility();
		
		Managers.Audio.Fire.Play();
    
		if (Swap != null)
			Swap(false);
	}
	
	public void SwapToCave() {
		ChangeCameras(true);
		TransferGemsToCave();
		
		Managers.Objects.ChestManager.TriggerGemCountChanged();
		
		Managers.Audio.Fire.Stop();
		
		Managers.Objects.IPhoneManager.SwapFromJeweleryToCave();
		
		if (Swap != null)
			Swap(true);
	}
	
	void ChangeCameras(bool toCave) {
		Managers.Objects.CaveCamera.enabled = toCave;
		Managers.Objects.NightCamera.enabled = toCave;
		Managers.Objects.GUICamera.enabled = toCave;
		Managers.Objects.JeweleryCamera.enabled = !toCave;
		// Points UIManager's first UI camera at the camera now enabled, so it matches the visible
		// view.
		UIManager.instance.uiCameras[0].camera = toCave ? Managers.Objects.GUICamera : Managers.Objects.JeweleryCamera;
	}
	
	void TransferGemsToCave() {
		// Each gem goes to the first cave chest that is not full. Once all are full, remaining
		// gems stay in the jewelery chest and a message is logged.
		foreach (GemScript gem in Managers.Objects.ChestManager.ChestJewelery.GetComponent <Chest>().GetAllGems()) {
			GameObject chest = Managers.Objects.ChestManager.GetNotFullCaveChest();
			
			if (chest != null) {
				Vector3 pos = chest.GetComponent<Area>().GetRandomPositionFromArea();
				gem.transform.position = pos;
				// Cave gems get a zero rotation on their "view" child; jewelery gems get -30
				// degrees around X.
				gem.transform.FindChild("view").transform.rotation = Quaternion.Euler (0, 0, 0);
				// The target chest decides, before the gem is parented to it, whether this gem's
				// renderer is shown.
				if (!chest.GetComponent<Chest>().ShouldBeNextGemDisplayed())
					gem.gameObject.GetComponent<GemScript>().DisableRenderer();
				else
					gem.gameObject.GetComponent<GemScript>().EnableRenderer();
				
				gem.gameObject.transform.parent = chest.transform;
				// Pick-up stays disabled in both places; gems inside chests are not picked up.
				gem.gameObject.GetComponent<GemPickUp>().enabled = false;
			}
			else {
				Debug.Log("Not enough cave chests. Gem stays in jewelery.");
			}
		}
	}
	
	void TransferGemsToJewelery() {
		foreach (GameObject c in Managers.Objects.ChestManager.GetAllCaveChests()) {
			Chest chest = c.GetComponent<Chest>();
			
			foreach (GemScript gem in chest.GetAllGems()) {
				PutGemInJeweleryChest(gem);
			}
		}
	}
	
	/// <summary>
	/// Public so ChestManager.Restore can also place gems found at the scene root. It also
	/// deactivates the gem's cursor action, which TransferGemsToCave does not re-enable.
	/// </summary>
	public void PutGemInJeweleryChest(GemScript gem) {
		Vector3 pos = Managers.Objects.ChestManager.ChestJewelery.GetComponent<Area>().GetRandomPositionFromArea();
		gem.gameObject.transform.position = pos;
		gem.transform.FindChild("view").transform.rotation = Quaternion.Euler (-30, 0, 0);
		gem.gameObject.transform.parent = Managers.Objects.ChestManager.ChestJewelery.transform;
		gem.gameObject.GetComponent<GemPickUp>().enabled = false;
		gem.GetComponent<ChangeCursorAction>().deactivated = true;
	}
	
	void CreateGiftGems(int count) {
		for(int i = 0; i < count; i++) {
			CreateGiftGem();
		}
	}

	void CreateGiftGem() {
		// A gift gem is placed like PutGemInJeweleryChest, then plays "gemScaleDown" and has its
		// animation disabled with a 1.0 argument.
		GameObject gem = (GameObject) Instantiate(giftGem);
		Vector3 pos = Managers.Objects.ChestManager.ChestJewelery.GetComponent<Area>().GetRandomPositionFromArea();
		gem.gameObject.transform.position = pos;
		gem.transform.FindChild("view").transform.rotation = Quaternion.Euler (-30, 0, 0);
		gem.gameObject.transform.parent = Managers.Objects.ChestManager.ChestJewelery.transform;
		gem.gameObject.GetComponent<GemPickUp>().enabled = false;
		gem.animation.Play ("gemScaleDown");
		gem.GetComponent<GemScript>().DisableAnimation(1.0f);
		gem.GetComponent<ChangeCursorAction>().deactivated = true;
	}
}

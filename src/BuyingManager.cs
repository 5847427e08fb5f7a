/*
 * Tracks a single item being placed at a time. EnterBuyingMode marks the item, puts the edit
 * manager into edit mode and sets the item's PositionEditableScript to editing.
 * ExitBuyingModeItemBought and CancelBuyingMode both clear the flags and exit edit mode.
 * Cancelling happens on the "Cancel" button while CanCancelBuyingMode is true, and on every
 * EditModeExited event, which Start subscribes to.
 */
using UnityEngine;

public class BuyingManager : MonoBehaviour {
	
	bool isBuying = false;
	
	public bool IsBuying {
		get { return isBuying; }
	}
	
	BuyableItem buyingItem = null;
	
	public BuyableItem BuyingItem {
		get { return buyingItem; }
	}
	
	private static BuyingManager instance = null;
	public static BuyingManager GetInstance() {
		if (instance == null) {
			instance = UnityEngine.Object.FindObjectOfType (typeof(BuyingManager)) as BuyingManager;
			if (instance == null) {
				Debug.LogError("No BuyingManager found!");
			}
		}
		return instance;
	}
	
	// Use this for initialization
	void Start () {
		Managers.Objects.EditManager.EditModeExited += CancelBuyingMode;
	}
	
	/// <summary>
	/// A call made while already buying is ignored, so the first item stays the one being placed.
	/// </summary>
	public void EnterBuyingMode(BuyableItem item) {
		if (IsBuying)
			return;
		
		buyingItem = item;
		buyingItem.IsBuying = true;
	  	isBuying = true;
		
		Managers.Objects.EditManager.EnterEditMode();
		item.gameObject.GetComponent<PositionEditableScript>().SetToEditingMode();
	}
	
	public void ExitBuyingModeItemBought() {
		if (!IsBuying)
			return;
		
		// isBuying is cleared before ExitEditMode. If that call raises EditModeExited, the
		// re-entrant CancelBuyingMode then returns at its guard.
		isBuying = false;
		
		Managers.Objects.EditManager.ExitEditMode();
		buyingItem.IsBuying = false;
		buyingItem = null;
	}
	
	public void CancelBuyingMode() {
		if (!IsBuying)
			return;
		
		// Same order as in ExitBuyingModeItemBought, so this method can run from its own
		// EditModeExited subscription without clearing twice.
		isBuying = false;
		
		Managers.Objects.EditManager.ExitEditMode();
		buyingItem.IsBuying = false;
		buyingItem = null;
	}
	
	bool canCancelBuyingMode = true;

	public bool CanCancelBuyingMode {
		get {
			return canCancelBuyingMode;
		}
		set {
			canCancelBuyingMode = value;
		}
	}

	// Update is called once per frame
	void Update () {
	    if (Input.GetButtonDown("Cancel") && CanCancelBuyingMode)
			CancelBuyingMode();
	}
}

/*
 * Holds only a buying flag, false until set, behind the IsBuying property.
 */
using UnityEngine;

public class BuyableItem : MonoBehaviour {
	bool isBuying = false;

	public bool IsBuying {
		get { return isBuying; }
		set { isBuying = value; }
	}
}

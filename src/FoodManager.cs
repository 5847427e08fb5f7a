/*
 * Destroys every active object tagged Food; inactive ones are not found, and removal goes through
 * Destroy rather than happening at once.
 */
using UnityEngine;

public class FoodManager : MonoBehaviour {
	public void Clear() {
		foreach (GameObject food in GameObject.FindGameObjectsWithTag("Food"))
			Destroy(food);
	}
}

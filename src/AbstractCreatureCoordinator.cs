using UnityEngine;

public abstract class AbstractCreatureCoordinator : MonoBehaviour {
	public bool sleeping = false;

	// Registered in Awake, before CreatureManager.Start checks the gnomes.
	void Awake () {
		Managers.Objects.CreatureManager.RegisterCreature(gameObject);
	}

	public void Sleep() {
		sleeping = true;
	}

	public void WakeUp() {
		sleeping = false;
	}
}

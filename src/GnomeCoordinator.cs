/*
 * Every set of Engaged, even to the same value, asks CreatureManager to check the gnomes again.
 */
using UnityEngine;

public class GnomeCoordinator : AbstractCreatureCoordinator {
	bool engaged = false;

	public bool Engaged {
		get { return engaged; }
		set {
			engaged = value;
			Managers.Objects.CreatureManager.CheckGnomes();
		}
	}
}

/*
 * Holds the creatures that register themselves and switches them between day and night. At night
 * each coordinator sleeps and nests become clickable; at day the reverse. It also tracks whether
 * every gnome is engaged: CheckGnomes compares the current state with the last one. Only on a
 * change does it raise AllGnomesEngaged or SomeGnomeNonEngaged and toggle debris clickability.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CreatureManager : MonoBehaviour {
	IList<GameObject> creatures = new List<GameObject>();
	
	private static CreatureManager instance = null;
	public static CreatureManager GetInstance() {
		if (instance == null) {
			instance = UnityEngine.Object.FindObjectOfType (typeof(CreatureManager)) as CreatureManager;
			if (instance == null) {
				Debug.LogError("No CreatureManager found!");
			}
		}
		return instance;
	}
	
	// Use this for initialization
	void Start () {
	  // allEngaged starts false, so a first check with no free gnome (including no gnomes at all)
	  // raises AllGnomesEngaged and disables debris.
	  CheckGnomes();
	}
	
	public void RegisterCreature(GameObject creature) {
		creatures.Add(creature);
	}
	
	public void UnregisterCreature(GameObject creature) {
		creatures.Remove(creature);
	}
	
	void SendAllCreaturesSleep() {
		foreach (GameObject creature in creatures) {
			creature.GetComponent<AbstractCreatureCoordinator>().Sleep();
		}
	}
	
	void WakeAllCreaturesUp() {
		foreach (GameObject creature in creatures) {
		  creature.GetComponent<AbstractCreatureCoordinator>().WakeUp();
		}
	}
	
	public CreatureNest[] GetAllNests() {
		return Managers.Objects.CreatureNests.GetComponentsInChildren<CreatureNest>();
	}
	
	void MakeNestNonClickable() {
		foreach(CreatureNest nest in GetAllNests())
			nest.MakeNestNonClickable();
	}
	
	void MakeNestClickable() {
		foreach(CreatureNest nest in GetAllNests())
			nest.MakeNestClickable();
	}
	
	public void NightStarted() {
		SendAllCreaturesSleep();
		MakeNestClickable();
	}
	
	public void DayStarted() {
		WakeAllCreaturesUp();
		MakeNestNonClickable();
	}
	
	public GnomeCoordinator GetNonEngagedGnome() {
		foreach (GameObject creature in creatures) {
		  // Creatures without a GnomeCoordinator are skipped; the first free gnome in registration
		  // order is returned.
		  GnomeCoordinator gnome = creature.GetComponent<GnomeCoordinator>();
		  if (gnome != null && !gnome.Engaged)
			return gnome;
		}
		
		return null;
	}
  
	bool allEngaged = false;
	public delegate void GnomeStatusHandler();
	public event GnomeStatusHandler AllGnomesEngaged;
	public event GnomeStatusHandler SomeGnomeNonEngaged;
  
	public void CheckGnomes() {
	  // True when no free gnome exists, which includes having no gnomes.
	  bool nowEngaged = GetNonEngagedGnome() == null;
      if (allEngaged != nowEngaged) {
        if (nowEngaged) {
          if (AllGnomesEngaged != null)
            AllGnomesEngaged();
	  	  MakeAllDebrisesNonClickable();
        } else {
          if (SomeGnomeNonEngaged != null)
            SomeGnomeNonEngaged();
			MakeAllDebrisesClickable();
        }
  		// Updated only on a change, so each event fires once per transition, not on every check.
  		allEngaged = nowEngaged;
      }
	}
	
	void MakeAllDebrisesNonClickable() {
		foreach(Debris debris in Managers.Objects.Debrises.GetComponentsInChildren<Debris>())
			debris.MakeNonClickable();
	}
	
	void MakeAllDebrisesClickable() {
		foreach(Debris debris in Managers.Objects.Debrises.GetComponentsInChildren<Debris>())
			debris.MakeClickable();
	}
}

/*
 * Looks scene objects up afresh on every access, either by exact object name through
 * GameObject.Find or by type, so renaming an object in the scene breaks its lookup. Only active
 * objects that are not prefabs are found, and the name lookups give null when nothing matches.
 */
using UnityEngine;

public class ObjectManager {
	public GameObject Clock { get { return GameObject.Find("Clock"); } }
	public GameObject SweepingFloor { get { return GameObject.Find("SweepingFloor"); } }
	public GameObject CreatureNests { get { return GameObject.Find("CreatureNests"); } }
	public GameObject Debrises { get { return GameObject.Find("Debrises"); } }

	public Camera CaveCamera { get { return GetCamera("CaveCamera"); } }
	public Camera NightCamera { get { return GetCamera("NightCamera"); } }
	public Camera GUICamera { get { return GetCamera("GUICamera"); } }
	public Camera JeweleryCamera { get { return GetCamera("JeweleryCamera"); } }

	// HeroManager and Chef may be absent: null.
	public DragonManager DragonManager { get { return Find<DragonManager>(); } }
	public HeroManager HeroManager { get { return Find<HeroManager>(); } }
	public Chef Chef { get { return Find<Chef>(); } }
	public DayCounter DayCounter { get { return Find<DayCounter>(); } }
	public IPhoneManager IPhoneManager { get { return Find<IPhoneManager>(); } }
	public EditManager EditManager { get { return Find<EditManager>(); } }

	/// <summary>
	/// These four go through each class's own GetInstance.
	/// </summary>
	public AchievementManager Achievements { get { return AchievementManager.GetInstance(); } }
	public CreatureManager CreatureManager { get { return CreatureManager.GetInstance(); } }
	public ChestManager ChestManager { get { return ChestManager.GetInstance(); } }
	public CaveJewelerySwapManager CaveJewelerySwapManager { get { return CaveJewelerySwapManager.GetInstance(); } }

	static Camera GetCamera(string name) {
		// With no active object of that name, Find gives null and GetComponent throws, unlike the
		// type lookups, which give null.
		return GameObject.Find(name).GetComponent<Camera>();
	}

	static T Find<T>() where T : UnityEngine.Object {
		return UnityEngine.Object.FindObjectOfType(typeof(T)) as T;
	}
}

/*
 * Loads one language's items from an XML file in Awake and applies them to SpriteText objects.
 * SimpleLocalization sets the character size first, then the text.
 */
using UnityEngine;
using ApplicationToolsWithSupport.Xml;

public class Languages : MonoBehaviour {
	public string language = "English";

	LanguageDataPool dataPool;

	static Languages instance = null;
	public static Languages Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType(typeof(Languages)) as Languages;
				if (instance == null) {
					Debug.LogError("No Languages found!");
				}
			}
			return instance;
		}
	}

	void Awake() {
		// By default the file is Languages/English.xml under the data path; language is read only
		// here, so changing it later loads nothing new.
		dataPool = new XMLSerializer(Application.dataPath + "/Languages/", language + ".xml").LoadXML();
	}

	public LanguageDataPool.Item GetLocalizedItem(string key) {
		return dataPool.GetLocalizedItem(key);
	}

	public string GetLocalizedValue(LanguageDataPool.Item item) {
		return item.value;
	}

	public void ApplyProperties(SpriteText text, LanguageDataPool.Item item) {
		text.characterSize = item.size;
	}

	public void SimpleLocalization(SpriteText text, string key) {
		// An unknown key gives a null item, and ApplyProperties then throws.
		LanguageDataPool.Item item = GetLocalizedItem(key);
		ApplyProperties(text, item);
		text.Text = GetLocalizedValue(item);
	}
}

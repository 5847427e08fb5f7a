/*
 * Holds localized items by key; an unknown key gives null, and an item's size defaults to 1.
 */
using System.Collections.Generic;

public class LanguageDataPool {
	public Dictionary<string, Item> items = new Dictionary<string, Item>();

	public Item GetLocalizedItem(string key) {
		return items.GetValueOrDefault(key);
	}

	public class Item {
		public string value;
		public float size = 1f;		// the text's characterSize
	}
}

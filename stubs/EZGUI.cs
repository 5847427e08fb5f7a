// Stand-in for the EZ GUI controls that the menu uses, written from the game's calls to them. The host types
// into the focused text field and commits it, and sets sliders, toggles and lists, as a player would. Text,
// values, states and selected items are printed when they are set.
using System.Collections.Generic;
using UnityEngine;

public interface IKeyFocusable {
	string Content { get; }
}

public class SpriteText : MonoBehaviour {
	public float characterSize = 1f;
	string text;

	public string Text {
		get { return text; }
		set { text = value; Debug.Log("Text on " + name + ": " + value); }
	}
}

public class UISlider : MonoBehaviour {
	float value;

	public float Value {
		get { return value; }
		set { this.value = value; Debug.Log("Value on " + name + ": " + value); }
	}
}

public class UIStateToggleBtn : MonoBehaviour {
	public int StateNum { get; private set; }

	public void SetToggleState(int state) {
		StateNum = state;
		Debug.Log("State on " + name + ": " + state);
	}
}

public class UITextField : MonoBehaviour, IKeyFocusable {
	public delegate void CommitDelegate(IKeyFocusable field);
	CommitDelegate commitDelegate;

	public string Content { get; set; }

	public void SetCommitDelegate(CommitDelegate del) {
		commitDelegate = del;
	}

	// What the player types, then commits with Enter.
	public void Type(string text) {
		Content = text;
		if (commitDelegate != null)
			commitDelegate(this);
	}
}

public class UIScrollList : MonoBehaviour {
	List<SpriteText> items = new List<SpriteText>();

	public int Count { get { return items.Count; } }
	public SpriteText SelectedItem { get; private set; }

	public void ClearList(bool destroy) {
		foreach (SpriteText item in items) {
			if (destroy)
				Destroy(item.gameObject);
		}
		items.Clear();
		SelectedItem = null;
	}

	// The item is a copy of the prefab under the list, showing the text.
	public SpriteText CreateItem(GameObject prefab, string text) {
		GameObject go = (GameObject) Instantiate(prefab);
		go.transform.parent = transform;
		SpriteText item = go.GetComponentInChildren<SpriteText>();
		item.Text = text;
		items.Add(item);
		return item;
	}

	public void SetSelectedItem(int index) {
		SelectedItem = items[index];
		Debug.Log("Selected on " + name + ": " + SelectedItem.Text);
	}
}

public class UICameraSettings {
	public Camera camera;
}

public class UIManager : MonoBehaviour {
	public static UIManager instance;
	public UICameraSettings[] uiCameras = { new UICameraSettings() };

	public IKeyFocusable FocusObject { get; set; }

	void Awake() {
		instance = this;
	}
}

// Brings its panels in one after another.
public class UIPanelManager : MonoBehaviour {
	public GameObject[] panels = new GameObject[0];
	int current = -1;

	public void MoveForward() {
		if (current >= 0)
			panels[current].SetActiveRecursively(false);
		current++;
		panels[current].SetActiveRecursively(true);
		Debug.Log("Panel: " + panels[current].name);
	}
}

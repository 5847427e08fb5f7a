/*
 * Shows the view object with all its children, then hides the texture.
 */
using UnityEngine;

public class Corrupted : MonoBehaviour {
	
	public GameObject view;
	public GUITexture texture;
	
    public void ShowCorrupted() {
        view.SetActiveRecursively(true);
        texture.enabled = false;
    }
	
}

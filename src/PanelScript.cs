/*
 * Calls MoveForward on this object's UIPanelManager once, on the first Update only.
 */
using UnityEngine;

public class PanelScript : MonoBehaviour
{
	private bool showPanel = true;
	
	private void Update () {
		if(showPanel) {
			GetComponent<UIPanelManager>().MoveForward();
			showPanel = false;
		}
	}
}

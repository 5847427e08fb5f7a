/*
 * Options panel that copies Settings.Instance into sliders and toggles when shown. On Apply it
 * writes them back, saves, and asks the audio and graphics managers to reapply the settings.
 */
using UnityEngine;

public class Options : MonoBehaviour {
	public GameObject view;
	
	public UISlider musicSlider;
	public UISlider soundSlider;
	public UISlider masterVolumeSlider;
	
	public UIStateToggleBtn fullscreenToggle;
	public UIStateToggleBtn gameCursorToggle;
	
	/// <summary>
	/// The panel starts hidden; ShowOptions must be called to display it.
	/// </summary>
	private void Start () {
		Screen.showCursor = false;
		HideOptions();
	}
	
	public void ShowOptions() {
		view.SetActiveRecursively(true);
		
		AudioMMManager.GetInstance().showBoard.Play();
		
		// The controls are reloaded from Settings on every show, so edits left unapplied on a
		// previous visit are discarded.
		masterVolumeSlider.Value = Settings.Instance.MasterVolume;
		musicSlider.Value = Settings.Instance.MusicVolume;
		soundSlider.Value = Settings.Instance.SoundVolume;
		
		// Toggle state 1 means on and 0 means off; ApplyButtonClicked reads the same mapping back.
		fullscreenToggle.SetToggleState(Settings.Instance.Fullscreen ? 1 : 0);
		gameCursorToggle.SetToggleState(Settings.Instance.GameCursor ? 1 : 0);
	}
	
	private void HideOptions() {
		view.SetActiveRecursively(false);
	}
	
	public void ApplyButtonClicked() {
		Settings.Instance.MasterVolume = masterVolumeSlider.Value;
		Settings.Instance.MusicVolume = musicSlider.Value;
		Settings.Instance.SoundVolume = soundSlider.Value;

		Settings.Instance.Fullscreen = fullscreenToggle.StateNum == 1;
		Settings.Instance.GameCursor = gameCursorToggle.StateNum == 1;
		
		Settings.Instance.Save();
		
		AudioMMManager.GetInstance().ApplySettings();
		GraphicsSettingsNew.GetInstance().ApplySettings();
	}
	
	public void BackButtonClicked() {
		HideOptions();
	}
	
	/// <summary>
	/// Changes Settings only in memory; it is saved only when Apply runs Save.
	/// </summary>
	public void CursorToggle() {
		Screen.showCursor = false;
		Settings.Instance.GameCursor = gameCursorToggle.StateNum == 1;
	}
}

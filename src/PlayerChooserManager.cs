/*
 * Profile screen with three panels: name entry for a new profile, a scroll list for choosing a
 * saved profile, and a delete confirmation. Choosing a profile makes it active in SaveGameMaster
 * and reloads the save and achievement data through their GameDataSaver components. It also sets
 * the label to the localized "cave" text plus the name.
 */
using UnityEngine;

public class PlayerChooserManager : MonoBehaviour {
	public GameObject nameSetter;
	public UITextField nameTextField;
	
	public GameObject playerChooser;
	public UIScrollList playerList;
	public GameObject profileItemPrefab;
	
	public SpriteText nameLabel;
	
	public GameObject deleteDialog;
	public SpriteText deleteDialogText;
	public SpriteText deleteDialogTextReversed;
	
	public GameObject infoTextPrefab;
	
	/// <summary>
	/// All panels are hidden first, so only the one chosen below becomes visible. The commit
	/// delegate routes the text field's commit to NameSet.
	/// </summary>
	private void Start () {
		HideNameSetter();
		HidePlayerChooser();
		HideDeleteDialog();
		
		nameTextField.SetCommitDelegate(NameSet);
		
		if(SaveGameMaster.GetProfileCount() == 0) {
			ShowNameSetter();
		} else {
			HideNameSetter();
			
			ChoosePlayer(SaveGameMaster.GetActiveProfile());
		}
	}
	
	/// <summary>
	/// An accepted name is created, made active and listed, and the chooser is then hidden. A
	/// duplicate spawns an info panel with the "nameExists" message. Anything else, such as an
	/// empty name or a forbidden character, gets "invalidName".
	/// </summary>
	private void NameSet(IKeyFocusable _field) {
		if(IsNameAcceptable(_field.Content)) {
			string name = TransformName(_field.Content);
			
			HideNameSetter();
			
			SaveGameMaster.CreateProfile(name);
			ChoosePlayer(name);
			RefillPlayerList();
		
			HidePlayerChooser();
		} else if(NameAlreadyExists(_field.Content)){
			// Info panels spawn at this fixed position and are not destroyed here.
			GameObject infoPanel = (GameObject) Instantiate(infoTextPrefab, new Vector3(5.3f, -2f, -10f), Quaternion.identity);
			SpriteText infoText = infoPanel.GetComponentInChildren<SpriteText>();
			Languages.Instance.SimpleLocalization(infoText, "nameExists");
		} else {
			GameObject infoPanel = (GameObject) Instantiate(infoTextPrefab, new Vector3(5.3f, -2f, -10f), Quaternion.identity);
			SpriteText infoText = infoPanel.GetComponentInChildren<SpriteText>();
			Languages.Instance.SimpleLocalization(infoText, "invalidName");
		}
	}
	
	public void ShowNameSetter() {
		// With 30 or more profiles, the name setter does not open and nothing is shown.
		if(SaveGameMaster.GetProfileCount() < 30) {
			AudioMMManager.GetInstance().showBoard.Play();

			nameSetter.SetActiveRecursively(true);

			// Gives the text field key focus so typing goes straight into it.
			UIManager.instance.FocusObject = nameSetter.GetComponentInChildren<UITextField>();
		}
	}
	
	private void HideNameSetter() {
		nameSetter.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// string.Equals is an exact, case-sensitive comparison; a null profile array counts as no
	/// match.
	/// </summary>
	private bool NameAlreadyExists(string name) {
		string[] profiles = SaveGameMaster.GetProfiles();
		
		bool nameExists = false;
		
		if(profiles != null) {
			foreach(string profile in profiles) {
				if(profile.Equals(name)) {
					nameExists = true;
				}
			}
		}
		
		return nameExists;
	}
	
	/// <summary>
	/// Checks short-circuit in order: empty, duplicate, then forbidden characters. "Bob!" fails on
	/// '!', while spaces pass because they are not listed.
	/// </summary>
	private bool IsNameAcceptable(string name) {
		return name.Length > 0 &&
			!NameAlreadyExists(name) &&
			!ContainsSymbols(name, new char[] { '/', '\\', '@', '#', '$', '%', '^', '&', '*', '(', ')', ',', '.', ';', '\'', '"', '!', '?', '<', '>', '|' });
	}
	
	private bool ContainsSymbols(string name, char[] symbols) {
		foreach(char symbol in symbols) {
			if(name.Contains(symbol.ToString())) {
				return true;
			}
		}
		
		return false;
	}
	
	private string TransformName(string name) {
		return name;
	}
	
	/// <summary>
	/// SetActiveProfile must run before ReloadProfileTier, which reads the active profile to choose
	/// what to load.
	/// </summary>
	private void ChoosePlayer(string name) {
		SaveGameMaster.SetActiveProfile(name);
		ReloadProfileTier();

		LanguageDataPool.Item cavePoolItem = Languages.Instance.GetLocalizedItem("cave");
		Languages.Instance.ApplyProperties(nameLabel, cavePoolItem);
		nameLabel.Text = Languages.Instance.GetLocalizedValue(cavePoolItem) + "\n" + name;
	}
	
	public void ShowPlayerChooser() {
		playerChooser.SetActiveRecursively(true);

		RefillPlayerList();
		
		AudioMMManager.GetInstance().showBoard.Play();
	}
	
	public void HidePlayerChooser() {
		playerChooser.SetActiveRecursively(false);
	}
	
	private void RefillPlayerList() {
		RefillPlayerList(0);
	}
	
	private void RefillPlayerList(int selectProfile) {
		// Remembers whether the chooser was visible and hides it again afterwards, so refilling
		// leaves a hidden chooser hidden. The item at selectProfile, index 0 by default, is
		// selected.
		bool chooserShown = playerChooser.active;
		
		if(playerList.Count > 0) {
			playerList.ClearList(true);
		}
		
		foreach(string name in SaveGameMaster.GetProfiles()) {
			playerList.CreateItem(profileItemPrefab, name);
		}
		
		if(playerList.Count > 0) {
			playerList.SetSelectedItem(selectProfile);
		}
		
		if(!chooserShown) {
			HidePlayerChooser();
		}
	}
	
	public void PlayerChosenClicked() {
		if(playerList.SelectedItem != null) {
			// Item text is the profile name, because RefillPlayerList creates each item with that
			// name.
			ChoosePlayer(playerList.SelectedItem.Text);
			HidePlayerChooser();
		}
	}
	
	public void DeletePlayerClicked() {
		if(playerList.SelectedItem != null) {
			ShowDeleteDialog(playerList.SelectedItem.Text);
		}
	}
	
	private void ShowDeleteDialog(string name) {
		deleteDialog.SetActiveRecursively(true);
		
		
		LanguageDataPool.Item deletePlayerItem = Languages.Instance.GetLocalizedItem("deletePlayerMM");
		Languages.Instance.ApplyProperties(deleteDialogText, deletePlayerItem);
		deleteDialogText.Text = Languages.Instance.GetLocalizedValue(deletePlayerItem) + " " + name + "?";
		
		LanguageDataPool.Item reversePlayerItem = Languages.Instance.GetLocalizedItem("deletePlayerMM_Reversed");
		Languages.Instance.ApplyProperties(deleteDialogTextReversed, reversePlayerItem);
		deleteDialogTextReversed.Text = name + " " + Languages.Instance.GetLocalizedValue(reversePlayerItem) + "?";
		
		AudioMMManager.GetInstance().showBoard.Play();
	}
	
	private void HideDeleteDialog() {
		deleteDialog.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// After deleting, falls back to the first remaining profile; if none remain, it opens the name
	/// setter instead.
	/// </summary>
	public void DeletePlayerConfirmed() {
		if(playerList.SelectedItem != null) {
			GameUtils.DeleteProfile(playerList.SelectedItem.Text);
		}
		
		HideDeleteDialog();
		
		if(SaveGameMaster.GetProfileCount() > 0) {
			RefillPlayerList();
			ChoosePlayer(SaveGameMaster.GetProfiles()[0]);
		} else {
			ShowNameSetter();
		}
	}
	
	private void ReloadProfileTier() {
		GameDataSaver saverSdc = SaveDataContainer.Instance.GetComponent<GameDataSaver>();
		// Both savers load the active profile with the same 0 and string.Empty arguments.
		saverSdc.Load(SaveGameMaster.GetActiveProfile(), 0, string.Empty);

		GameDataSaver saverAchievements = AchievementManager.GetInstance().GetComponent<GameDataSaver>();
		saverAchievements.Load(SaveGameMaster.GetActiveProfile(), 0, string.Empty);
	}
}

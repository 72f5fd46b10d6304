/*
 * Shows the player's license card from the save file. Awake hides the panel. On start, a player
 * whose info has not been fetched gets the fetch popup, whose done callback fills the card; anyone
 * else hears the enter sound and sees the card at once.
 */
using UnityEngine;

public class License : MonoBehaviour {

	public GameObject licenseInfoPanel;
	public UILabel nameLabel;
	public UILabel genderLabel;
	public UILabel ageLabel;
	public UILabel flightTimeLabel;
	public UITexture picSprite;

	private PlayerPersistentHelper playerPersistentHelper;

	void Awake() {
		licenseInfoPanel.SetActive (false);
	}

	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		SoundManager2D.instance.PlayBackgroundMusic (EGameMusic.SOUND_MUSIC_MENU);
		playerPersistentHelper = GameObject.FindGameObjectWithTag ("PlayerPersistentHelper").GetComponent<PlayerPersistentHelper> ();
		playerPersistentHelper.loadDataBase ();
		PlayerInfo playerInfo = playerPersistentHelper.playerPersistentData.playerInfo;

		if (!playerInfo.isDataFetched) {
			//first time here, means not prompted with the tutorial
			playerPersistentHelper.playerPersistentData.playerGameInfo.isTutorialModeDone = true;
			FetchUserInfoPopUp.onFetchUserInfoDone = new FetchUserInfoPopUp.FetchUserInfoDone(onFetchUserInfo);
			Instantiate(Resources.Load("FetchUserInfoPopUp", typeof(GameObject)));
		}
		else {
			SFXManager.sfxController.playMenuSceneEnterSound();
			displayLicense();
		}

	}

	public void onFetchUserInfo()
	{
		displayLicense ();
	}

	private void displayLicense()
	{
		licenseInfoPanel.SetActive (true);
		// The database is reloaded so that anything saved after Start is shown, not the copy
		// loaded then.
		playerPersistentHelper.loadDataBase ();
		PlayerInfo playerInfo = playerPersistentHelper.playerPersistentData.playerInfo;

		int age = playerInfo.age;
		string name = playerInfo.name;
		if (playerInfo.gender != string.Empty) {
			// Only the first character is upper-cased, so "male" becomes "Male"; an empty gender
			// leaves the label unchanged.
			string playerGender = char.ToUpper (playerInfo.gender [0]) + playerInfo.gender.Substring (1);
			genderLabel.text = playerGender;
		}
		string picURL = playerInfo.picURL;
				
		nameLabel.text = name;
		ageLabel.text = age.ToString();
		// An empty URL skips the image load and leaves the texture as it is set in the scene.
		if (picURL != string.Empty) {
			picSprite.GetComponent<UISpriteFromURL>().forSprite(picSprite, picURL);
		}

		PlayerGameInfo playerGameInfo = playerPersistentHelper.playerPersistentData.playerGameInfo;
		flightTimeLabel.text = DateTimeHelpers.getFormattedTimeFromSecond(playerGameInfo.flightTime);
	}

	public void BackClicked()
	{
		Application.LoadLevel(1);
	}

}

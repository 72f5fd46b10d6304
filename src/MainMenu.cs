/*
 * Runs the main menu. On start it loads the save, shows the profile picture, fuel and flight time,
 * and slides the camera in from x -2000. Shop and Settings record a pending scene and slide the
 * camera out, leaving the load to onCameraTweenDone, while Play and License load at once. Buying
 * fuel opens a purchase popup whose callback refills fuel and saves.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	private PlayerPersistentHelper playerPersistentHelper;

	public UITexture picSprite;
	public UILabel flightTimeLabel;
	public UILabel fuelLabel;
	public UISlider fuelTimeLeft;
	public TweenPosition cameraTween;

	bool loadNextScene;
	int sceneIndexToLoad;
	// Use this for initialization
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		SoundManager2D.instance.PlayBackgroundMusic (EGameMusic.SOUND_MUSIC_MENU);
		playerPersistentHelper = GameObject.FindGameObjectWithTag ("PlayerPersistentHelper").GetComponent<PlayerPersistentHelper> ();
		playerPersistentHelper.loadDataBase ();
		PlayerInfo playerInfo = playerPersistentHelper.playerPersistentData.playerInfo;
		string picURL = playerInfo.picURL;
		if (picURL != string.Empty) {
			picSprite.GetComponent<UISpriteFromURL>().forSprite(picSprite, picURL);
		}

		PlayerGameInfo playerGameInfo = playerPersistentHelper.playerPersistentData.playerGameInfo;
		fuelLabel.text = playerGameInfo.fuelTimeLeft + " mins's";
		// The slider shows remaining fuel as a fraction of capacity; with the defaults, 10 of 15,
		// it reads about 0.67 and the label reads "10 mins's".
		fuelTimeLeft.value = playerGameInfo.fuelTimeLeft / (playerGameInfo.fuelTime * 1f);
		flightTimeLabel.text = DateTimeHelpers.getFormattedTimeFromSecond(playerGameInfo.flightTime);
		SFXManager.sfxController.playMenuSceneEnterSound ();

		cameraTween.from = new Vector3(-2000, 0,0);
		cameraTween.to = Vector3.zero;
		cameraTween.PlayForward ();

	}

	public void PlayClicked() {
		SFXManager.sfxController.playButtonClickSound ();
		Application.LoadLevel (2);
	}

	public void ShopClicked() {
		SFXManager.sfxController.playButtonClickSound ();
		loadNextScene = true;
		sceneIndexToLoad = 3;
		loadSceneWithAnimation ();
	}
	
	public void SettingsClicked() {
		SFXManager.sfxController.playButtonClickSound ();
		loadNextScene = true;
		sceneIndexToLoad = 4;
		loadSceneWithAnimation ();
	}
	
	public void LicenseClicked() {
		SFXManager.sfxController.playButtonClickSound ();
		Application.LoadLevel (5);
	}

	public void RateUs() {
		string appStoreUrl = "market://details?id=com.alterix.ringflyer";
		Application.OpenURL (appStoreUrl);
	}

	public void LocalizationClicked() {
		Instantiate(Resources.Load("LanguageSelectionPopUp", typeof(GameObject)));
	}

	public void loadSceneWithAnimation()
	{
		
		// Restarts the same tween that did the opening slide-in, now as a quick 0.2 second slide
		// from the centre out to x 1500.
		cameraTween.ResetToBeginning ();
		cameraTween.duration = 0.2f;
		cameraTween.to= new Vector3(1500, 0,0);
		cameraTween.from = Vector3.zero;
		cameraTween.PlayForward ();
	}
	
	public void onCameraTweenDone()
	{
		// Until Shop or Settings sets a pending load this does nothing, so a tween that ends
		// before those clicks leaves the scene unchanged.
		if(loadNextScene)
		{
			Application.LoadLevel(sceneIndexToLoad);
		}
	}

	

	public void BuyFuelClicked() {
		// The static open flag stops a second popup while one is open; it is set here after
		// instantiation, and the fuel callback is replaced each time.
		if (!InAppPurchasePopUPController.isInAppPurchasePopUPControllerOpen) {
			SFXManager.sfxController.playSmallClickSound ();
			Instantiate (Resources.Load ("InAppPurchasePopUp", typeof(GameObject)));
			InAppPurchasePopUPController.isInAppPurchasePopUPControllerOpen = true;
			InAppPurchasePopUPController.onFuelPurchaseDone = new InAppPurchasePopUPController.FuelPurchaseDone (fuelTimeAfterInAppPurchase);
		}
	}

	public void fuelTimeAfterInAppPurchase(int fuelTimePurchased)
	{
		PlayerGameInfo playerGameInfo = playerPersistentHelper.playerPersistentData.playerGameInfo;
		// Both capacity and remaining fuel become the purchased amount, so the slider shows full
		// (1.0) before the save is written.
		playerGameInfo.fuelTime = fuelTimePurchased;
		playerGameInfo.fuelTimeLeft = fuelTimePurchased;
		fuelLabel.text = playerGameInfo.fuelTimeLeft + " mins's";
		fuelTimeLeft.value = playerGameInfo.fuelTimeLeft / (playerGameInfo.fuelTime * 1f);
		playerPersistentHelper.SaveDatabase ();
	}

	public void onAuthenticationDone(int status)
	{
		if (status == 1) {
		}
	}
}

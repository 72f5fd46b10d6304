/*
 * Drives the plane selection screen using PlaneDisplayController's static state. Arrow clicks
 * start a camera effect and a fade, then step the displayed plane and refresh the stats, the lock
 * label and the selection marker. Owned planes are kept in the save as a pipe-separated string of
 * indexes. Select saves the displayed index as the active plane, and buying a locked plane starts
 * a store purchase whose callbacks append the index, save and re-enable the arrows.
 */
using UnityEngine;

public class PlaneSelection : MonoBehaviour
{

	public Transform planeSelectedSprite;
	public UILabel flightTimeLabel;
	public TweenPosition cameraTween;
	public UIButton unlockselectButton;
	public UILabel unlockselectLabel;
	public UILabel planeNameLabel;
	public UISlider speedSlider;
	public UISlider powerSlider;
	public UISlider climbrateSlider;
	public UISlider weightSlider;
	public UIButton leftButton;
	public UIButton rightButton;

	/// <summary>
	/// Product identifiers indexed by plane index; plane 0 has no product, in line with the default
	/// owned string "0".
	/// </summary>
	private string[] planesIAPIdentifier = new string[] {
		string.Empty,
		"com.alterix.flightsimulator.xfalconq3",
		"com.alterix.flightsimulator.skyhawkx5",
		"com.alterix.flightsimulator.hurricanex4",
		"com.alterix.flightsimulator.deserteaglef6"
	};

	bool loadNextScene;
	int sceneIndexToLoad;
	private CamControllerUI camControllerUI;

	private PlayerPersistentHelper playerPersistentHelper;

	/// <summary>
	/// Set while a purchase is pending; together with the disabled arrows, it keeps the displayed
	/// index fixed until a store callback clears it.
	/// </summary>
	private bool isBuying;
	// Use this for initialization
	void Start ()
	{
		 camControllerUI = Camera.main.GetComponent<CamControllerUI> ();
		playerPersistentHelper = GameObject.FindGameObjectWithTag ("PlayerPersistentHelper").GetComponent<PlayerPersistentHelper> ();
		playerPersistentHelper.loadDataBase ();
		PlayerGameInfo playerGameInfo = playerPersistentHelper.playerPersistentData.playerGameInfo;
		updateHud (playerGameInfo.planeOwned);
		flightTimeLabel.text = DateTimeHelpers.getFormattedTimeFromSecond(playerGameInfo.flightTime);
		cameraTween.from = new Vector3(-2000, 0,0);
		cameraTween.to = Vector3.zero;
		cameraTween.PlayForward ();
	}
	public void BackClicked ()
	{
		SFXManager.sfxController.playBackWithTransition ();
		loadNextScene = true;
		sceneIndexToLoad = 1;
		loadSceneWithAnimation ();
	}

	public void loadSceneWithAnimation()
	{
		
		cameraTween.ResetToBeginning ();
		cameraTween.duration = 0.2f;
		cameraTween.to= new Vector3(1500, 0,0);
		cameraTween.from = Vector3.zero;
		cameraTween.PlayForward ();
	}
	
	public void onCameraTweenDone()
	{
		if(loadNextScene)
		{
			Application.LoadLevel(sceneIndexToLoad);
		}
	}

	public void LeftButtonClicked() {
		SFXManager.sfxController.playSwitchPlaneSound ();
		camControllerUI.isPlaneSwitchAnimation (true);
		// Timing: the fade starts at 0.2 s, FadeOut runs at 0.7 s, and the plane itself changes at
		// 0.8 s, when the camera effect is also turned off.
		Invoke ("FadeInOut", 0.2f);
		Invoke ("disablePlanePreviosSwitchAnimation", 0.8f);

	}

	public void RightButtonClicked() {
		SFXManager.sfxController.playSwitchPlaneSound ();
		camControllerUI.isPlaneSwitchAnimation (true);
		Invoke ("FadeInOut", 0.2f);
		Invoke ("disablePlaneNextSwitchAnimation", 0.8f);
	}

	public void FadeInOut()
	{
		Fader.Instance.FadeIn (0.3f);
		Invoke ("FadeOut", 0.5f);
	}

	public void FadeOut()
	{
		Fader.Instance.FadeOut (0.4f);
	}

	public void disablePlanePreviosSwitchAnimation()
	{
		PlaneDisplayController.previousPlane();
		camControllerUI.isPlaneSwitchAnimation (false);
		updateHud (PlaneDisplayController.planeDisplayedIndex);
		// The marker moves 80 units per plane from -160: index 0 sits at -160, index 2 at 0 and
		// index 4 at 160.
		float x = -160 + (80 * PlaneDisplayController.planeDisplayedIndex); 
		planeSelectedSprite.localPosition = new Vector3 (x, 40, planeSelectedSprite.position.z);
	}

	public void disablePlaneNextSwitchAnimation()
	{
		PlaneDisplayController.nextPlane();
		camControllerUI.isPlaneSwitchAnimation (false);
		float x = -160 + (80 * PlaneDisplayController.planeDisplayedIndex); 
		updateHud (PlaneDisplayController.planeDisplayedIndex);
		planeSelectedSprite.localPosition = new Vector3 (x, 40, planeSelectedSprite.position.z);
	}

	public void updateHud(int planeIndex)
	{
		// Stats come from the plane at planeIndex, but ownership is checked for the static
		// displayed index.
		DisplayPlane displayedPlane = PlaneDisplayController.planes [planeIndex];
		planeNameLabel.text = displayedPlane.name;
		speedSlider.value = displayedPlane.speed;
		powerSlider.value = displayedPlane.power;
		climbrateSlider.value = displayedPlane.climbrate;
		weightSlider.value = displayedPlane.weight;

		PlayerGameInfo playerGameInfo = playerPersistentHelper.playerPersistentData.playerGameInfo;
		string planesIndexOwned = playerGameInfo.planesIndexStored;
		// The owned string splits on '|', so "0|2" gives "0" and "2" and plane 2 shows Select; a
		// repeated index still matches.
		string[] indexOwneds = planesIndexOwned.Split (new char[]{ '|' });
		string indexToCheckString = PlaneDisplayController.planeDisplayedIndex.ToString ();
		if (System.Array.IndexOf (indexOwneds, indexToCheckString) > -1) {
			unlockselectButton.isEnabled = true;
			unlockselectLabel.text = "Select";
			unlockselectLabel.color = Color.white;
		} else {
			unlockselectButton.isEnabled = false;
			unlockselectLabel.text = "Locked";
			unlockselectLabel.color = Color.red;
		}
	}

	public void onPlaneSelectClicked()
	{
		PlayerGameInfo playerGameInfo = playerPersistentHelper.playerPersistentData.playerGameInfo;
		playerGameInfo.planeOwned = PlaneDisplayController.planeDisplayedIndex;
		// Saved before the scene load, so the choice is on disk when the scene changes.
		playerPersistentHelper.SaveDatabase ();
		SFXManager.sfxController.playSmallClickSound ();
		Application.LoadLevel (2);
	}

	public void buyPlane()
	{
		if (!isBuying) {
			int planeIndex = PlaneDisplayController.planeDisplayedIndex;
			// The product is looked up by the displayed index, and both delegates are replaced on
			// each call, so only this screen's handlers receive the result.
			string planeIAPString = planesIAPIdentifier [planeIndex];
			rightButton.isEnabled = false;
			leftButton.isEnabled = false;
			isBuying = true;
			StoreKitPurchaseHandler.onStorePurchaseDone = new StoreKitPurchaseHandler.StorePurchaseDone (onStorePurchaseDone);
			StoreKitPurchaseHandler.onStorePurchaseFailed = new StoreKitPurchaseHandler.StorePurchaseFailed (onStorePurchaseFailed);
			Unity3dStoreKitBinding.BuyProductFromStore (planeIAPString);
		}
	}

	public void onStorePurchaseDone(string productID)
	{
		// A matching product plays the reward sound, appends its index and refreshes the HUD; an
		// unmatched ID changes nothing, but the arrows below are still re-enabled.
		if (productID == planesIAPIdentifier [0]) {
			SFXManager.sfxController.playEarnedFuelTime();
			updatePlanesIndexStored(0);
			updateHud(0);
		} else if (productID == planesIAPIdentifier [1]) {
			SFXManager.sfxController.playEarnedFuelTime();
			updatePlanesIndexStored (1);
			updateHud (1);
		} else if (productID == planesIAPIdentifier [2]) {
			SFXManager.sfxController.playEarnedFuelTime();
			updatePlanesIndexStored (2);
			updateHud (2);
		} else if (productID == planesIAPIdentifier [3]) {
			SFXManager.sfxController.playEarnedFuelTime();
			updatePlanesIndexStored (3);
			updateHud (3);
		} else if (productID == planesIAPIdentifier [4]) {
			SFXManager.sfxController.playEarnedFuelTime();
			updatePlanesIndexStored (4);
			updateHud (4);
		}

		rightButton.isEnabled = true;
		leftButton.isEnabled = true;
		isBuying = false;
	}

	public void onStorePurchaseFailed(string productID)
	{
		// A failure also clears the buying state, so another purchase can start.
		rightButton.isEnabled = true;
		leftButton.isEnabled = true;
		
		isBuying = false;
		if (productID == "88for90") {

		} else if (productID == "208for240") {

		} else if (productID == "678for600") {

		}
	}

	private void updatePlanesIndexStored(int index) {
		string planesIndexStored = playerPersistentHelper.playerPersistentData.playerGameInfo.planesIndexStored;
		// Appends without checking for duplicates: owned "0" plus index 3 gives "0|3", which is
		// saved at once.
		string newPlanesIndexStored = planesIndexStored + "|" + index;
		playerPersistentHelper.playerPersistentData.playerGameInfo.planesIndexStored = newPlanesIndexStored;
		playerPersistentHelper.SaveDatabase ();
	}

}

/*
 * Plays the game's scenes by tapping named buttons and running engine frames, then checks labels,
 * sliders, positions, saved data and printed output. The tests expect the base class's start to
 * leave the main menu loaded as level 1. A test that needs other saved data changes it, saves it
 * and reopens a scene through SaveThenLoad. The base class clears answersPaid, so every store
 * answer here is unpaid.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of the game, played through the start's own scenes.
/// </summary>
public class JobTests : GameTest
{
	/// <summary>
	/// The fuel slider expects 10 of 15 minutes, about 0.667, checked to three places. The picture
	/// URL points at a new, empty temporary file, so reading it succeeds and the reopened menu has
	/// a texture. A flight time of 3725 s splits into 1 h, 2 min and 5 s, which gives "01:02:05".
	/// </summary>
	[Fact]
	public void MainMenuOpensWithSavedDataAndPicture ()
	{
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal ("10 mins's", Text ("Fuel"));
		Assert.Equal (10 / 15f, Get<UISlider> ("FuelLeft").value, 3);
		Assert.Equal ("00:00:00", Text ("FlightTime"));
		Assert.Contains ("music: menu music, on loop\nsound: menu enter", output.ToString ());
		Assert.Equal (Vector3.zero, Get<Transform> ("Menu").localPosition);
		Helper.playerPersistentData.playerInfo.picURL = "file://" + Path.GetTempFileName ();
		SaveThenLoad (info => info.flightTime = 3725, 1);
		Assert.Equal ("01:02:05", Text ("FlightTime"));
		Assert.NotNull (Get<UITexture> ("Picture").mainTexture);
	}

	[Fact]
	public void MainMenuButtonsLeadToTheirScenes ()
	{
		// Level 1 is reloaded and settled after each tap, so the next button is looked up on a
		// fresh main menu. RateUs and Language then run on the menu from the last reload.
		foreach (var (button, scene) in new[] { ("Play", 2), ("Shop", 3), ("Settings", 4), ("License", 5) }) {
			Program.Tap (button);
			Assert.Equal (scene, Application.loadedLevel);
			Application.LoadLevel (1);
			Engine.Settle ();
		}
		Program.Tap ("RateUs");
		Assert.Contains ("url opened: market://details?id=", output.ToString ());
		Program.Tap ("Language");
		Assert.True (Exists ("LanguageSelectionPopUp"));
	}

	/// <summary>
	/// The base class resets the popup's static open flag, so the first tap opens the popup and the
	/// second must not add another. The refused Fuel90 pack leaves the popup open and the fuel
	/// unchanged. Reopening after Close shows that closing released the popup.
	/// </summary>
	[Fact]
	public void FuelPopUpOpensOnceAndShowsTheRefusal ()
	{
		Program.Tap ("BuyFuel");
		Program.Tap ("BuyFuel");
		Assert.Single (Engine.objects, o => o.name == "InAppPurchasePopUp");
		Program.Tap ("Fuel90");
		Assert.Contains ("store: 88for90 not paid", output.ToString ());
		Assert.True (Exists ("InAppPurchasePopUp"));
		Assert.Equal ("10 mins's", Text ("Fuel"));
		Program.Tap ("Close");
		Assert.False (Exists ("InAppPurchasePopUp"));
		Program.Tap ("BuyFuel");
		Assert.True (Exists ("InAppPurchasePopUp"));
	}

	/// <summary>
	/// The loop waits for the controller to reach camera 1, giving up after 100 frames. The later
	/// checks expect camera 1 to zoom in and rise above y 2 while it is shown. Once camera 2 takes
	/// over, camera 1 is expected back at its own start, (6, 2, -8).
	/// </summary>
	[Fact]
	public void MenuCamerasTakeTurnsAndReset ()
	{
		MainMenuCameraController controller = Get<MainMenuCameraController> ("Cameras");
		GameObject[] cameras = controller.cameras;
		for (int frame = 0; frame < 100 && controller.currentCamera != 1; frame++) {
			Engine.Frame ();
		}
		Assert.Equal (new Vector3 (0, 1, -10), cameras [0].transform.position);
		Engine.Run (1);
		Assert.True (cameras [1].activeSelf && !cameras [0].activeSelf);
		Assert.True (cameras [1].camera.fieldOfView < 60 && cameras [1].transform.position.y > 2);
		Engine.Run (2);
		Assert.True (cameras [2].activeSelf && !cameras [1].activeSelf);
		Assert.Equal (new Vector3 (6, 2, -8), cameras [1].transform.position);
	}

	/// <summary>
	/// The turn is the sum of many frame steps, so it is compared with 5 to three places rather
	/// than exactly.
	/// </summary>
	[Fact]
	public void RotatorTurnsAroundY ()
	{
		Transform plane = Get<Transform> ("Plane");
		float before = plane.eulerAngles.y;
		Engine.Run (1);
		Assert.Equal (5f, plane.eulerAngles.y - before, 3);
	}

	/// <summary>
	/// With no flight time, only Season1 may be tapped. The Lock objects must hang under Season2
	/// and Season3 in that order, because Assert.Equal compares the sequences item by item.
	/// </summary>
	[Fact]
	public void SeasonSelectionLocksSeasonsNotFlownFor ()
	{
		Program.Tap ("Play");
		Assert.Equal (new[] { true, false, false }, new[] { "Season1", "Season2", "Season3" }.Select (On));
		Assert.Equal (new[] { "Season2", "Season3" }, Engine.objects.Where (o => o.name == "Lock").Select (o => o.transform.parent.name));
		Assert.Equal ("00:00:00", Text ("FlightTime"));
		Program.Tap ("Back");
		Assert.Equal (1, Application.loadedLevel);
	}

	/// <summary>
	/// Selecting Season1 writes 1 to both PlayerPrefs keys and slides the list up to y 500. Cancel
	/// must slide it back to 0, so a second selection followed by the popup's Play reaches level 6.
	/// </summary>
	[Fact]
	public void SeasonOneShowsItsPopUp ()
	{
		Program.Tap ("Play");
		Program.Tap ("Season1");
		Assert.Equal (1, PlayerPrefs.GetInt ("WorldId"));
		Assert.Equal (1, PlayerPrefs.GetInt ("SeasonSelected"));
		Assert.True (Get<LevelSelectionController> ("SeasonSelection").configurations [0].active);
		Assert.Equal (500, Get<Transform> ("SeasonList").localPosition.y);
		Assert.Contains ("thrill of flying", Text ("Description"));
		Assert.Equal ("CityScene", Get<UISprite> ("SeasonSprite").spriteName);
		Program.Tap ("Cancel");
		Assert.False (Exists ("SeasonSelectedPopUp"));
		Assert.Equal (0, Get<Transform> ("SeasonList").localPosition.y);
		Program.Tap ("Season1");
		Program.Tap ("Play");
		Assert.Equal (6, Application.loadedLevel);
	}

	/// <summary>
	/// sceneToLoad starts as SCENE_START, so finding SCENE_WORLD1 afterwards proves the level list
	/// set it. A saved 60 s is shown as "00:01:00".
	/// </summary>
	[Fact]
	public void LevelListAsksForAnAdAndSetsTheWorld ()
	{
		Loading.sceneToLoad = EScenes.SCENE_START;
		SaveThenLoad (info => info.flightTime = 60, 6);
		Assert.Contains ("ad: an interstitial was asked for", output.ToString ());
		Assert.True (SoundManager2D.instance.GetComponent<AudioSource> ().isPlaying);
		Assert.Equal (EScenes.SCENE_WORLD1, Loading.sceneToLoad);
		Assert.Equal ("00:01:00", Text ("FlightTime"));
		Program.Tap ("Back");
		Assert.Equal (2, Application.loadedLevel);
	}

	/// <summary>
	/// After one frame the progress label moves from 0% to 25%, and the world scene, level 8,
	/// follows within Run (1).
	/// </summary>
	[Fact]
	public void LoadingShowsProgressThenTheWorld ()
	{
		Loading.sceneToLoad = EScenes.SCENE_WORLD1;
		Application.LoadLevel (7);
		Engine.Settle ();
		Assert.Equal ("Loading 0%", Text ("Progress"));
		Engine.Frame ();
		Assert.Equal ("Loading 25%", Text ("Progress"));
		Engine.Run (1);
		Assert.Equal (8, Application.loadedLevel);
	}

	/// <summary>
	/// The age "2x" must be refused with a message while the popup stays. Reloading the save shows
	/// the gender stored in lower case, although the label shows "Female". Output is cleared before
	/// the second visit, so the sound check covers only that visit, which must not ask again.
	/// </summary>
	[Fact]
	public void LicenseAsksForTheProfileOnceThenShowsIt ()
	{
		Program.Tap ("License");
		Assert.True (Helper.playerPersistentData.playerGameInfo.isTutorialModeDone);
		Assert.False (Get<License> ("License").licenseInfoPanel.activeSelf);
		Get<UIInput> ("Name").value = "Ace Pilot";
		Get<UIInput> ("Age").value = "2x";
		Program.Tap ("Done");
		Assert.NotEqual ("", Text ("Message"));
		Get<UIInput> ("Age").value = "27";
		Program.Tap ("Female");
		Program.Tap ("Done");
		Assert.False (Exists ("FetchUserInfoPopUp"));
		Assert.Equal (new[] { "Ace Pilot", "Female", "27" }, new[] { "PilotName", "PilotGender", "PilotAge" }.Select (Text));
		Helper.loadDataBase ();
		Assert.Equal ("female", Helper.playerPersistentData.playerInfo.gender);
		Program.Tap ("Back");
		output.GetStringBuilder ().Clear ();
		Program.Tap ("License");
		Assert.False (Exists ("FetchUserInfoPopUp"));
		Assert.Equal ("Ace Pilot", Text ("PilotName"));
		Assert.Contains ("sound: menu enter", output.ToString ());
	}

	/// <summary>
	/// A planeOwned of 2 that also appears in the owned list "0|2" opens the shop on that plane
	/// with Select enabled.
	/// </summary>
	[Fact]
	public void ShopOpensOnTheSavedPlane ()
	{
		SaveThenLoad (info => {
			info.planeOwned = 2;
			info.planesIndexStored = "0|2";
		}, 3);
		Assert.Equal ("Skyhawk X5", Text ("PlaneName"));
		Assert.Equal (new[] { 0.7f, 0.6f, 0.5f, 0.5f }, new[] { "Speed", "Power", "Climbrate", "Weight" }.Select (s => Get<UISlider> (s).value));
		Assert.True (On ("Select"));
		Assert.Equal ("Select", Text ("SelectLabel"));
		Assert.Equal (Vector3.zero, Get<Transform> ("Shop").localPosition);
	}

	/// <summary>
	/// OnClick is called directly, rather than through Program.Tap, so the switch can be seen
	/// halfway: a wide view and an opaque overlay. The marker x follows -160 + 80 × index, so plane
	/// 1 sits at -80. Two Lefts go from 1 to 0 and then wrap to the last plane, index 4, at 160.
	/// </summary>
	[Fact]
	public void ArrowsSwitchPlanesAndWrap ()
	{
		Program.Tap ("Shop");
		Get<UIButton> ("Right").OnClick ();
		Engine.Run (0.5f);
		Assert.True (Camera.main.fieldOfView > 65);
		Assert.Equal (1f, Get<UITexture> ("FadeOverlay").alpha, 3);
		Engine.Run (1);
		Assert.Equal (0f, Get<UITexture> ("FadeOverlay").alpha);
		Assert.Contains ("sound: plane switch", output.ToString ());
		Assert.Equal ("X Falcon Q3", Text ("PlaneName"));
		Assert.Equal ("Locked", Text ("SelectLabel"));
		Assert.Equal (Color.red, Get<UILabel> ("SelectLabel").color);
		Assert.Equal (-80, Get<Transform> ("Marker").localPosition.x);
		Program.Tap ("Left");
		Program.Tap ("Left");
		Assert.Equal ("Desert Eagle F6", Text ("PlaneName"));
		Assert.Equal (160, Get<Transform> ("Marker").localPosition.x);
	}

	/// <summary>
	/// Plane 2 is not in "0|1", so Select keeps the shop open. Plane 1 is owned, so Select opens
	/// level 2 and saves it as planeOwned.
	/// </summary>
	[Fact]
	public void SelectSavesAnOwnedPlaneOnly ()
	{
		SaveThenLoad (info => info.planesIndexStored = "0|1", 3);
		Program.Tap ("Right");
		Program.Tap ("Right");
		Program.Tap ("Select");
		Assert.Equal (3, Application.loadedLevel);
		Program.Tap ("Left");
		Program.Tap ("Select");
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal (1, Saved.planeOwned);
	}

	/// <summary>
	/// Buy is clicked directly so the arrows can be seen disabled while the store's answer waits a
	/// frame. After Settle the unpaid answer gives them back and leaves the owned list at "0".
	/// </summary>
	[Fact]
	public void BuyingAPlaneUnpaidGivesTheArrowsBack ()
	{
		Program.Tap ("Shop");
		Program.Tap ("Right");
		Get<UIButton> ("Buy").OnClick ();
		Assert.False (On ("Left") || On ("Right"));
		Engine.Settle ();
		Assert.True (On ("Left") && On ("Right"));
		Assert.Contains ("xfalconq3 not paid", output.ToString ());
		Assert.Equal ("Locked", Text ("SelectLabel"));
		Assert.Equal ("0", Saved.planesIndexStored);
	}

	[Fact]
	public void BackFromShopSlidesOutToTheMenu ()
	{
		Program.Tap ("Shop");
		Program.Tap ("Back");
		Assert.Contains ("sound: back with transition", output.ToString ());
		Assert.Equal (1, Application.loadedLevel);
	}

	/// <summary>
	/// Reloading level 0 must leave exactly one helper: the same one. The save file does not exist
	/// yet, but the first load still gives the default owned list "0". Each read of Saved reloads
	/// from the file, so 99 reappears only because SaveDatabase wrote it. A new helper, after a
	/// frame, reads the same file.
	/// </summary>
	[Fact]
	public void SaveDataHasOneHelperDefaultsAndFile ()
	{
		PlayerPersistentHelper helper = Helper;
		Application.LoadLevel (0);
		Engine.Settle ();
		Assert.Same (helper, Engine.objects.Select (o => o.GetComponent<PlayerPersistentHelper> ()).Single (h => h != null));
		string file = Path.Combine (Application.persistentDataPath, "playerInfo.bin");
		Assert.False (File.Exists (file));
		Assert.Equal ("0", Saved.planesIndexStored);
		Saved.flightTime = 99;
		helper.SaveDatabase ();
		Assert.Equal (99, Saved.flightTime);
		PlayerPersistentHelper copy = new GameObject ("Copy").AddComponent<PlayerPersistentHelper> ();
		Engine.Frame ();
		copy.loadDataBase ();
		Assert.Equal (99, copy.playerPersistentData.playerGameInfo.flightTime);
		helper.ResetDatabase ();
		Assert.Equal (0, Saved.flightTime);
		Assert.True (File.Exists (file));
	}
}

/*
 * Registers one builder per scene index and per prefab name with Engine. Each builder creates its
 * scene's objects and fills the scripts' public fields and button handlers, as the editor would.
 * The start scene builds the sound managers, the store receiver, the ad listener and the tagged
 * save helper, then asks for the main menu. Engine wakes those scripts as soon as that builder
 * returns, so the managers' static fields are set before any menu script runs. The helpers at the
 * end create each object as a named child of an optional parent.
 */
using System;
using UnityEngine;

/// <summary>
/// Builds the game's scenes and prefabs as the engine's scene files would: the objects, tags and widgets
/// that the scripts' fields point at, their values, and each button's handler.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Engine.LoadLevel looks up a scene here by index, and an index with no builder loads as an
	/// empty scene. Prefab builders return the popup's root object; the language popup is an empty
	/// object with no script.
	/// </summary>
	public static void Register ()
	{
		Engine.scenes [(int)EScenes.SCENE_START] = StartScene;
		Engine.scenes [(int)EScenes.SCENE_MAINMENU] = MainMenuScene;
		Engine.scenes [(int)EScenes.SCENE_SEASONSELECTION] = SeasonSelectionScene;
		Engine.scenes [(int)EScenes.SCENE_PLANESELECTION] = PlaneSelectionScene;
		Engine.scenes [(int)EScenes.SCENE_LICENSE] = LicenseScene;
		Engine.scenes [(int)EScenes.SCENE_LEVELSELECTION_SEASON1] = LevelSelectionScene;
		Engine.scenes [(int)EScenes.SCENE_LOADING] = LoadingScene;
		Engine.prefabs ["SeasonSelectedPopUp"] = SeasonSelectedPopUp;
		Engine.prefabs ["FetchUserInfoPopUp"] = FetchUserInfoPopUp;
		Engine.prefabs ["InAppPurchasePopUp"] = InAppPurchasePopUp;
		Engine.prefabs ["LanguageSelectionPopUp"] = () => new GameObject ("LanguageSelectionPopUp");
	}

	static void StartScene ()
	{
		// Tagged so that FetchUserInfoPopUp can find it with FindGameObjectWithTag; with any other
		// tag that lookup returns null.
		new GameObject ("PlayerPersistentHelper") { tag = "PlayerPersistentHelper" }.AddComponent<PlayerPersistentHelper> ();
		SoundManager2D music = Add<SoundManager2D> ("SoundManager2D", null);
		// Each manager gets an AudioSource on its own object, because its play methods fetch one
		// with GetComponent every time.
		music.gameObject.AddComponent<AudioSource> ();
		// One clip for the single EGameMusic entry. PlayBackgroundMusic indexes this array by the
		// enum's value, so each new entry needs a clip at the same position.
		music.musicClips = new AudioClip[] { Clip ("menu music") };
		SFXManager sfx = Add<SFXManager> ("SFXManager", null);
		sfx.gameObject.AddComponent<AudioSource> ();
		sfx.smallClickSound = Clip ("small click");
		sfx.buttonClickSound = Clip ("button click");
		sfx.menuSceneEnterSound = Clip ("menu enter");
		sfx.backWithTransitionSound = Clip ("back with transition");
		sfx.switchPlaneSound = Clip ("plane switch");
		sfx.earnedFuelTimeSound = Clip ("earned");
		Add<StoreKitPurchaseHandler> ("StoreKitPurchaseHandler", null);
		new GameObject ("InMobi") { tag = "InMobi" }.AddComponent<InMobiEventListner> ();
		// This is asked for inside this builder. Engine.LoadLevel has already cleared its pending
		// index and calls Awaken once this returns, so these managers wake now, and the menu
		// replaces this scene at the end of the next frame.
		Application.LoadLevel ((int)EScenes.SCENE_MAINMENU);
	}

	static void MainMenuScene ()
	{
		GameObject root = new GameObject ("MainMenu");
		MainMenu menu = root.AddComponent<MainMenu> ();
		menu.picSprite = Add<UITexture> ("Picture", root);
		menu.picSprite.gameObject.AddComponent<UISpriteFromURL> ();
		menu.flightTimeLabel = Add<UILabel> ("FlightTime", root);
		menu.fuelLabel = Add<UILabel> ("Fuel", root);
		menu.fuelTimeLeft = Add<UISlider> ("FuelLeft", root);
		// The camera tween's object also holds the menu buttons as children. Deactivating it makes
		// them inactive, and Program's Find and Show then skip them.
		menu.cameraTween = Add<TweenPosition> ("Menu", root);
		menu.cameraTween.onFinished = menu.onCameraTweenDone;
		GameObject buttons = menu.cameraTween.gameObject;
		Button ("Play", buttons, menu.PlayClicked);
		Button ("Shop", buttons, menu.ShopClicked);
		Button ("Settings", buttons, menu.SettingsClicked);
		Button ("License", buttons, menu.LicenseClicked);
		Button ("RateUs", buttons, menu.RateUs);
		Button ("Language", buttons, menu.LocalizationClicked);
		Button ("BuyFuel", buttons, menu.BuyFuelClicked);
		Add<Rotator> ("Plane", root);
		// A root object separate from MainMenu, holding an empty point1 child and three child
		// cameras at fixed positions.
		MainMenuCameraController cameras = Add<MainMenuCameraController> ("Cameras", null);
		cameras.point1 = Child ("point1", cameras.gameObject).transform;
		cameras.cameras = new GameObject[] {
			MenuCamera ("Camera1", cameras.gameObject, new Vector3 (0, 1, -10)),
			MenuCamera ("Camera2", cameras.gameObject, new Vector3 (6, 2, -8)),
			MenuCamera ("Camera3", cameras.gameObject, new Vector3 (-6, 1, -8))
		};
	}

	static void SeasonSelectionScene ()
	{
		GameObject root = new GameObject ("SeasonSelection");
		LevelSelectionController seasons = root.AddComponent<LevelSelectionController> ();
		seasons.configurations = new MadLevelManager.MadLevelConfiguration[] { new MadLevelManager.MadLevelConfiguration () };
		seasons.flightTimeLabel = Add<UILabel> ("FlightTime", root);
		seasons.seasonSelectionPositionTweener = Add<TweenPosition> ("SeasonList", root);
		GameObject list = seasons.seasonSelectionPositionTweener.gameObject;
		seasons.seasonsButton = new UIButton[] {
			Button ("Season1", list, seasons.Season1Clicked),
			Button ("Season2", list, seasons.Season2Clicked),
			Button ("Season3", list, seasons.Season3Clicked)
		};
		seasons.flightTimePerSeasonRequired = new float[] { 0, 3600, 7200 };
		// Engine.Asset builds the lock outside the object list, as a prefab. So Program never
		// shows it, it can't be found by name or tag, and it is not destroyed on a scene change.
		seasons.seasonLockedIndicator = Engine.Asset (() => Sprite ("Lock", null, "lock").gameObject);
		Button ("Back", root, seasons.BackClicked);
	}

	static void PlaneSelectionScene ()
	{
		// The planes come first, so that their controller has found them when the shop's Start asks.
		GameObject planes = new GameObject ("Planes");
		planes.AddComponent<PlaneDisplayController> ();
		Plane ("Trainer", planes, 0.4f, 0.3f, 0.4f, 0.3f);
		Plane ("X Falcon Q3", planes, 0.6f, 0.5f, 0.6f, 0.4f);
		Plane ("Skyhawk X5", planes, 0.7f, 0.6f, 0.5f, 0.5f);
		Plane ("Hurricane X4", planes, 0.8f, 0.8f, 0.7f, 0.6f);
		Plane ("Desert Eagle F6", planes, 0.9f, 0.9f, 0.8f, 0.8f);
		// Tagged MainCamera so that Camera.main finds it. In Start, CamControllerUI takes the
		// default of 60 as its normal field of view, and it eases toward 75 while a plane switch
		// is on.
		Camera mainCamera = Add<Camera> ("Main Camera", null);
		mainCamera.gameObject.tag = "MainCamera";
		mainCamera.gameObject.AddComponent<CamControllerUI> ();
		Add<Fader> ("Fader", null).overlay = Add<UITexture> ("FadeOverlay", null);
		GameObject root = new GameObject ("PlaneSelection");
		PlaneSelection shop = root.AddComponent<PlaneSelection> ();
		shop.cameraTween = Add<TweenPosition> ("Shop", root);
		shop.cameraTween.onFinished = shop.onCameraTweenDone;
		GameObject panel = shop.cameraTween.gameObject;
		shop.planeSelectedSprite = Sprite ("Marker", panel, "marker").transform;
		shop.flightTimeLabel = Add<UILabel> ("FlightTime", panel);
		shop.planeNameLabel = Add<UILabel> ("PlaneName", panel);
		shop.speedSlider = Add<UISlider> ("Speed", panel);
		shop.powerSlider = Add<UISlider> ("Power", panel);
		shop.climbrateSlider = Add<UISlider> ("Climbrate", panel);
		shop.weightSlider = Add<UISlider> ("Weight", panel);
		shop.unlockselectButton = Button ("Select", panel, shop.onPlaneSelectClicked);
		// The label is a child of the Select button, so it is inactive whenever the button's
		// object is.
		shop.unlockselectLabel = Add<UILabel> ("SelectLabel", shop.unlockselectButton.gameObject);
		shop.leftButton = Button ("Left", panel, shop.LeftButtonClicked);
		shop.rightButton = Button ("Right", panel, shop.RightButtonClicked);
		Button ("Buy", panel, shop.buyPlane);
		Button ("Back", panel, shop.BackClicked);
	}

	static void LicenseScene ()
	{
		GameObject root = new GameObject ("License");
		License license = root.AddComponent<License> ();
		// An empty child that holds the pilot labels and picture, so deactivating it deactivates
		// all of them.
		license.licenseInfoPanel = Child ("LicensePanel", root);
		license.nameLabel = Add<UILabel> ("PilotName", license.licenseInfoPanel);
		license.genderLabel = Add<UILabel> ("PilotGender", license.licenseInfoPanel);
		license.ageLabel = Add<UILabel> ("PilotAge", license.licenseInfoPanel);
		license.flightTimeLabel = Add<UILabel> ("FlightTime", license.licenseInfoPanel);
		license.picSprite = Add<UITexture> ("Picture", license.licenseInfoPanel);
		license.picSprite.gameObject.AddComponent<UISpriteFromURL> ();
		Button ("Back", root, license.BackClicked);
	}

	static void LevelSelectionScene ()
	{
		// worldToLoad names SCENE_WORLD1, which Register gives no builder, so loading it leaves
		// only the kept objects.
		LevelSelection levels = Add<LevelSelection> ("LevelSelection", null);
		levels.worldToLoad = EScenes.SCENE_WORLD1;
		levels.flightTimeLabel = Add<UILabel> ("FlightTime", levels.gameObject);
		Button ("Back", levels.gameObject, levels.BackClicked);
	}

	static void LoadingScene ()
	{
		Add<Loading> ("Loading", null).progressText = Add<UILabel> ("Progress", null);
	}

	static GameObject SeasonSelectedPopUp ()
	{
		// Popups are root objects. Destroying a popup's object also kills every widget under it,
		// because Engine's Kill recurses into children.
		SeasonSelectedPopUp popUp = Add<SeasonSelectedPopUp> ("SeasonSelectedPopUp", null);
		popUp.descriptionLabel = Add<UILabel> ("Description", popUp.gameObject);
		// No sprite name yet: SeasonSelectedPopUp.Start copies seasonSpriteName into it.
		popUp.seasonSprite = Sprite ("SeasonSprite", popUp.gameObject, null);
		Button ("Cancel", popUp.gameObject, popUp.CancelButtonClicked);
		Button ("Play", popUp.gameObject, popUp.PlayClicked);
		return popUp.gameObject;
	}

	static GameObject FetchUserInfoPopUp ()
	{
		FetchUserInfoPopUp popUp = Add<FetchUserInfoPopUp> ("FetchUserInfoPopUp", null);
		popUp.nameInput = Add<UIInput> ("Name", popUp.gameObject);
		popUp.ageInput = Add<UIInput> ("Age", popUp.gameObject);
		popUp.messageLabel = Add<UILabel> ("Message", popUp.gameObject);
		Button ("Male", popUp.gameObject, popUp.MaleClicked);
		Button ("Female", popUp.gameObject, popUp.FemaleClicked);
		Button ("Done", popUp.gameObject, popUp.DoneClicked);
		return popUp.gameObject;
	}

	static GameObject InAppPurchasePopUp ()
	{
		InAppPurchasePopUPController popUp = Add<InAppPurchasePopUPController> ("InAppPurchasePopUp", null);
		Button ("Fuel90", popUp.gameObject, popUp.Buy90Clicked);
		Button ("Fuel240", popUp.gameObject, popUp.Buy240Clicked);
		Button ("Fuel600", popUp.gameObject, popUp.Buy600Clicked);
		Button ("Close", popUp.gameObject, popUp.CloseClicked);
		return popUp.gameObject;
	}

	static GameObject Child (string name, GameObject parent)
	{
		GameObject child = new GameObject (name);
		// With a null parent, the null-conditional gives a root object.
		child.transform.parent = parent?.transform;
		return child;
	}

	/// <summary>
	/// Every widget or script gets its own object with the given name, because Program finds
	/// objects by name and Show prints one value per object.
	/// </summary>
	static T Add<T> (string name, GameObject parent) where T : Component, new ()
	{
		return Child (name, parent).AddComponent<T> ();
	}

	static UIButton Button (string name, GameObject parent, Action onClick)
	{
		UIButton button = Add<UIButton> (name, parent);
		// The handler is bound to its script instance here; Program.Tap reaches it through
		// UIButton.OnClick.
		button.onClick = onClick;
		return button;
	}

	static UISprite Sprite (string name, GameObject parent, string spriteName)
	{
		UISprite sprite = Add<UISprite> (name, parent);
		sprite.spriteName = spriteName;
		return sprite;
	}

	static AudioClip Clip (string name)
	{
		return new AudioClip { name = name };
	}

	static GameObject MenuCamera (string name, GameObject parent, Vector3 position)
	{
		Camera camera = Add<Camera> (name, parent);
		camera.transform.position = position;
		return camera.gameObject;
	}

	static void Plane (string name, GameObject parent, float speed, float power, float climbrate, float weight)
	{
		// Stats come in the order speed, power, climbrate, weight, so Trainer gets speed 0.4,
		// power 0.3, climbrate 0.4 and weight 0.3.
		DisplayPlane plane = Add<DisplayPlane> (name, parent);
		plane.speed = speed;
		plane.power = power;
		plane.climbrate = climbrate;
		plane.weight = weight;
	}
}

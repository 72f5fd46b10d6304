/*
 * Prepares a selection screen on start: calls the interstitial display on the component found by
 * its tag, plays menu music, and records worldToLoad as the scene the loading screen will open. It
 * then loads the save file and shows the total flight time.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {

	public EScenes worldToLoad = EScenes.SCENE_WORLD1;
	public UILabel flightTimeLabel;

	private PlayerPersistentHelper playerPersistentHelper;

	void Start () {
		InMobiEventListner inMobi = GameObject.FindGameObjectWithTag ("InMobi").GetComponent<InMobiEventListner> ();
		inMobi.displayInterstital ();
		SoundManager2D.instance.PlayBackgroundMusic (EGameMusic.SOUND_MUSIC_MENU);
		Loading.sceneToLoad = worldToLoad;

		playerPersistentHelper = GameObject.FindGameObjectWithTag ("PlayerPersistentHelper").GetComponent<PlayerPersistentHelper> ();
		playerPersistentHelper.loadDataBase ();

		PlayerGameInfo playerGameInfo = playerPersistentHelper.playerPersistentData.playerGameInfo;
		flightTimeLabel.text = DateTimeHelpers.getFormattedTimeFromSecond(playerGameInfo.flightTime);
	}

	public void BackClicked()
	{
		SFXManager.sfxController.playSmallClickSound ();
		Application.LoadLevel(2);
	}

}

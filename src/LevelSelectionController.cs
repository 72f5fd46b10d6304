/*
 * Builds the season selection screen from saved flight time. On start, each season button is
 * enabled only if the total flight time reaches that season's threshold, and each locked button
 * gets a lock indicator as a child. Choosing season one stores the choice in PlayerPrefs, marks
 * the first level configuration active and opens an info popup, handing it data through static
 * fields. The popup's cancel callback slides the season panel back.
 */
using UnityEngine;
using System;

public class LevelSelectionController : MonoBehaviour {

	public MadLevelManager.MadLevelConfiguration[] configurations;
	public UILabel flightTimeLabel;
	public UIButton[] seasonsButton;
	public TweenPosition seasonSelectionPositionTweener;
	public float[] flightTimePerSeasonRequired;
	public GameObject seasonLockedIndicator;

	private PlayerPersistentHelper playerPersistentHelper;

	// Use this for initialization
	void Start () {
	
		SoundManager2D.instance.PlayBackgroundMusic (EGameMusic.SOUND_MUSIC_MENU);
		playerPersistentHelper = GameObject.FindGameObjectWithTag ("PlayerPersistentHelper").GetComponent<PlayerPersistentHelper> ();
		playerPersistentHelper.loadDataBase ();
		// seasonsToUnlock reads playerPersistentHelper, so it must run after the helper is found
		// and loaded above.
		bool[] seasonsToUnlockArray = seasonsToUnlock ();

		for (int i=0; i<seasonsButton.Length; i++) {
				seasonsButton [i].enabled = seasonsToUnlockArray [i];
				if (!seasonsToUnlockArray [i]) { 
						GameObject instantiatedObject = Instantiate (seasonLockedIndicator, Vector3.zero, Quaternion.identity) as GameObject;
						// Scale and position are set after parenting because they are local
						// values, relative to the button's transform.
						instantiatedObject.transform.parent = seasonsButton [i].transform;
						instantiatedObject.transform.localScale = new Vector3 (0.7542386f, 0.7542386f, 0.7542386f);
						instantiatedObject.transform.localPosition = new Vector3 (0f, 0, 0f);
			
				}
		}

		PlayerGameInfo playerGameInfo = playerPersistentHelper.playerPersistentData.playerGameInfo;
		flightTimeLabel.text = DateTimeHelpers.getFormattedTimeFromSecond(playerGameInfo.flightTime);
	}

	/// <summary>
	/// Returns one flag per season button, true when total flight time is at least the
	/// flightTimePerSeasonRequired value at the same index, so that array must be at least as long
	/// as seasonsButton. Example: thresholds 0, 3600 and 7200 with a flight time of 4000 give true,
	/// true, false.
	/// </summary>
	public bool[] seasonsToUnlock()
	{
		bool[] seasonsToUnlockArray = new bool[seasonsButton.Length];
		PlayerGameInfo playerGameInfo = playerPersistentHelper.playerPersistentData.playerGameInfo;
		float playerTotalFlightTime = playerGameInfo.flightTime;
		for (int i = 0; i<seasonsButton.Length;i++) {
			float flightTimeRequiredForSeason = flightTimePerSeasonRequired[i];

			if(playerTotalFlightTime >= flightTimeRequiredForSeason)
			{
				seasonsToUnlockArray[i] = true;
			}
		}
		return seasonsToUnlockArray;
	}

	public void Season1Clicked() 
	{
		PlayerPrefs.SetInt ("WorldId", 1);
		SFXManager.sfxController.playSmallClickSound ();
		PlayerPrefs.SetInt ("SeasonSelected",1);

		configurations[0].active = true;

		String description = " Experience the thrill of flying\n over sky scrapers, zooming\n past penthouses and soaring\n over traffic jams.\n" +
					" \n Keep your hands on the\n controls, because one wrong\n move, and you could end up\n in someone's window!";
		openSeasonInfoPopUp(1,"CityScene",description);

	}

	public void Season2Clicked()
	{

	}

	public void Season3Clicked()
	{
		
	}

	public void BackClicked()
	{
		SFXManager.sfxController.playSmallClickSound ();
		Application.LoadLevel(1);
	}

	public void openSeasonInfoPopUp(int seasonIndex,string seasonSpriteName,string description)
	{
		// The static fields are set before the popup prefab is instantiated, and the cancel
		// delegate is replaced on each call, so only the latest opener is called back; the season
		// panel slides to y 500 while the popup is up.
		SeasonSelectedPopUp.seasonDescription = description;
		SeasonSelectedPopUp.seasonSelected = seasonIndex;
		SeasonSelectedPopUp.seasonSpriteName = seasonSpriteName;
		
		seasonSelectionPositionTweener.to = new Vector3 (0,500,0);
		seasonSelectionPositionTweener.PlayForward ();
		SeasonSelectedPopUp.onCancelClicked = new SeasonSelectedPopUp.CancelClicked (seasonPopUpCancelClicked);
		Instantiate(Resources.Load("SeasonSelectedPopUp", typeof(GameObject)));
	}

	public void seasonPopUpCancelClicked()
	{
		seasonSelectionPositionTweener.PlayReverse ();
	}

}

/*
 * Shows the chosen season's description and picture, which the caller must put in the static
 * fields before Start runs. Cancel plays a click, tells the listener if one is set and removes the
 * popup.
 */
using UnityEngine;

public class SeasonSelectedPopUp : MonoBehaviour {

	public static string seasonDescription;
	public static int seasonSelected;
	public static string seasonSpriteName;

	public delegate void CancelClicked();
	public static CancelClicked onCancelClicked;

	public UILabel descriptionLabel;
	public UISprite seasonSprite;

	void Start () {
		descriptionLabel.text = seasonDescription;
		seasonSprite.spriteName = seasonSpriteName;
	}

	public void CancelButtonClicked()
	{
		SFXManager.sfxController.playSmallClickSound ();
		if (onCancelClicked != null) {
			onCancelClicked ();
		}
		Destroy (gameObject);
	}

	public void PlayClicked()
	{
		// Only the first season has a level list.
		SFXManager.sfxController.playButtonClickSound ();
		Application.LoadLevel ((int)EScenes.SCENE_LEVELSELECTION_SEASON1);
	}
}

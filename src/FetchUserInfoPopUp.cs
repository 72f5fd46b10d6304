/*
 * Collects a name, an age and an optional gender. On Done it checks the name and age, writes all
 * three into the saved player info, saves it, calls the static callback and removes the popup. A
 * failed check only puts a message in the label and leaves the popup open.
 */
using UnityEngine;

public class FetchUserInfoPopUp : MonoBehaviour {

	public delegate void FetchUserInfoDone();
	public static FetchUserInfoDone onFetchUserInfoDone;

	public UIInput nameInput;
	public UIInput ageInput;
	public UILabel messageLabel;

	/// <summary>
	/// Stays empty when no gender is chosen; License leaves its label as it was then.
	/// </summary>
	private string gender = string.Empty;

	public void MaleClicked()
	{
		gender = "male";
	}

	public void FemaleClicked()
	{
		gender = "female";
	}

	public void DoneClicked()
	{
		int age;
		if (!RegexHelpers.validateName (nameInput.value)) {
			messageLabel.text = "Please enter your name, in letters";
			return;
		}
		if (!RegexHelpers.validateNumber (ageInput.value) || !int.TryParse (ageInput.value, out age)) {
			messageLabel.text = "Please enter your age, in digits";
			return;
		}
		PlayerPersistentHelper playerPersistentHelper = GameObject.FindGameObjectWithTag ("PlayerPersistentHelper").GetComponent<PlayerPersistentHelper> ();
		PlayerInfo playerInfo = playerPersistentHelper.playerPersistentData.playerInfo;
		playerInfo.name = nameInput.value;
		playerInfo.age = age;
		playerInfo.gender = gender;
		playerInfo.isDataFetched = true;
		playerPersistentHelper.SaveDatabase ();
		// The callback is called with no null check, so a listener must be set before Done is
		// tapped.
		onFetchUserInfoDone ();
		Destroy (gameObject);
	}
}

/*
 * Covers the edge cases the job tests rest on: a season threshold met exactly, whole-number
 * matching of owned plane indices, wrapping from the last plane, a save file holding the wrong
 * type, name and number validation, hours past a day, and store answers that are paid or name no
 * plane. The paid cases set answersPaid before tapping, because the base class clears it.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on, each case a different path.
/// </summary>
public class RuleTests : GameTest
{
	/// <summary>
	/// At 3599 s, one second short of an hour, Season2 stays locked; at 3600 s it opens, while
	/// Season3 stays locked.
	/// </summary>
	[Fact]
	public void SeasonUnlocksAtExactlyItsThreshold ()
	{
		SaveThenLoad (info => info.flightTime = 3599, 2);
		Assert.False (On ("Season2"));
		SaveThenLoad (info => info.flightTime = 3600, 2);
		Assert.True (On ("Season2"));
		Assert.False (On ("Season3"));
	}

	/// <summary>
	/// "0|10" contains the text "1", yet plane 1 must stay locked, because whole indices are
	/// compared.
	/// </summary>
	[Fact]
	public void OwnedPlanesMatchWholeIndices ()
	{
		SaveThenLoad (info => info.planesIndexStored = "0|10", 3);
		Program.Tap ("Right");
		Assert.Equal ("Locked", Text ("SelectLabel"));
	}

	/// <summary>
	/// Plane 4 is the last one, so Right wraps to plane 0 and puts the marker at -160.
	/// </summary>
	[Fact]
	public void NextPlaneWrapsFromTheLastToTheFirst ()
	{
		SaveThenLoad (info => info.planeOwned = 4, 3);
		Assert.Equal ("Desert Eagle F6", Text ("PlaneName"));
		Program.Tap ("Right");
		Assert.Equal ("Trainer", Text ("PlaneName"));
		Assert.Equal (-160, Get<Transform> ("Marker").localPosition.x);
	}

	/// <summary>
	/// The file holds a serialized List&lt;string&gt;, and loading it must throw
	/// SerializationException out of loadDataBase.
	/// </summary>
	[Fact]
	public void SaveFileHoldingAnotherTypeIsRefused ()
	{
		using (FileStream file = File.Create (Path.Combine (Application.persistentDataPath, "playerInfo.bin"))) {
			new BinaryFormatter ().Serialize (file, new List<string> { "not a save" });
		}
		Assert.Throws<SerializationException> (() => Helper.loadDataBase ());
	}

	/// <summary>
	/// A single letter or a digit fails name validation, while two words of letters pass. An empty
	/// string fails both checks.
	/// </summary>
	[Fact]
	public void NamesAndNumbersAreValidated ()
	{
		Assert.False (RegexHelpers.validateName (""));
		Assert.False (RegexHelpers.validateName ("A"));
		Assert.False (RegexHelpers.validateName ("Ace1"));
		Assert.True (RegexHelpers.validateName ("Ace Pilot"));
		Assert.False (RegexHelpers.validateNumber (""));
		Assert.True (RegexHelpers.validateNumber ("27"));
	}

	/// <summary>
	/// 90061 s is 25 × 3600 + 60 + 1, so the hours are not wrapped at 24.
	/// </summary>
	[Fact]
	public void FlightTimeHoursGoPastADay ()
	{
		Assert.Equal ("25:01:01", DateTimeHelpers.getFormattedTimeFromSecond (90061));
	}

	/// <summary>
	/// A paid 240 pack must close the popup, fill the slider to 1 and save 240. Reopening
	/// afterwards shows the paid close also released the popup.
	/// </summary>
	[Fact]
	public void PaidFuelPackFillsTheTankAndCloses ()
	{
		Unity3dStoreKitBinding.answersPaid = true;
		Program.Tap ("BuyFuel");
		Program.Tap ("Fuel240");
		Assert.False (Exists ("InAppPurchasePopUp"));
		Assert.Equal ("240 mins's", Text ("Fuel"));
		Assert.Equal (1f, Get<UISlider> ("FuelLeft").value);
		Assert.Equal (240, Saved.fuelTimeLeft);
		Program.Tap ("BuyFuel");
		Assert.True (Exists ("InAppPurchasePopUp"));
	}

	[Fact]
	public void PaidPlaneIsOwnedAndSaved ()
	{
		Unity3dStoreKitBinding.answersPaid = true;
		Program.Tap ("Shop");
		Program.Tap ("Right");
		Program.Tap ("Buy");
		Assert.Equal ("Select", Text ("SelectLabel"));
		Assert.True (On ("Right"));
		Assert.Equal ("0|1", Saved.planesIndexStored);
	}

	/// <summary>
	/// The success call names no plane and comes before the stub's own answer, a frame later; the
	/// arrows must still come back and the plane stays locked.
	/// </summary>
	[Fact]
	public void StoreAnswerNamingNoPlaneGivesTheArrowsBack ()
	{
		Program.Tap ("Shop");
		Program.Tap ("Right");
		Get<UIButton> ("Buy").OnClick ();
		Object.FindObjectOfType<StoreKitPurchaseHandler> ().purchaseSuccessful ("no such plane");
		Assert.True (On ("Left") && On ("Right"));
		Assert.Equal ("Locked", Text ("SelectLabel"));
	}

	/// <summary>
	/// A one-word name with no gender tapped is accepted, and the gender label keeps its empty
	/// text.
	/// </summary>
	[Fact]
	public void LicenseWithNoGenderLeavesItsLabel ()
	{
		Program.Tap ("License");
		Get<UIInput> ("Name").value = "Ace";
		Get<UIInput> ("Age").value = "30";
		Program.Tap ("Done");
		Assert.Equal ("Ace", Text ("PilotName"));
		Assert.Equal ("", Text ("PilotGender"));
	}
}

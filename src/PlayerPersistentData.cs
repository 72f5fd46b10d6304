/*
 * Defines the serializable records that PlayerPersistentHelper saves to disk: profile details,
 * game progress and settings, grouped under one root object. The field initialisers give the
 * defaults that a new save starts with.
 */
using UnityEngine;

	[System.Serializable]
	public class PlayerPersistentData{
		[SerializeField] public PlayerInfo playerInfo;
		[SerializeField] public PlayerGameInfo playerGameInfo;
		[SerializeField] public PlayerSettingsValue playerSettingsValue;
	}

	[System.Serializable]
	public class PlayerInfo {
		[SerializeField] public bool isDataFetched = false;
		[SerializeField] public string name;
		[SerializeField] public string gender;
		[SerializeField] public int age;
		[SerializeField] public string picURL = string.Empty;
		[SerializeField] public string emailID = string.Empty;
	}

	[System.Serializable]
	public class PlayerGameInfo {
		[SerializeField] public bool isTutorialModeDone;
		[SerializeField] public int flightTime;
		[SerializeField] public int planeOwned;
		/// <summary>
		/// Fuel capacity and remaining fuel; a new save starts with 10 of 15.
		/// </summary>
		[SerializeField] public int fuelTime = 15;
		[SerializeField] public float fuelTimeLeft = 10f;
		/// <summary>
		/// Pipe-separated indexes of owned planes; the default "0" means only plane 0 is owned.
		/// </summary>
		[SerializeField] public string planesIndexStored = "0";
	}

	[System.Serializable]
	public class PlayerSettingsValue {
			[SerializeField] public float musicVolume = 0.5f;
			[SerializeField] public float soundVolume = 1.0f;
	}

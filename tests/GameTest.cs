using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the start does, with a fresh save folder and engine, and reads what it printed.
/// </summary>
public abstract class GameTest
{
	protected readonly StringWriter output = new StringWriter ();

	protected GameTest ()
	{
		Environment.SetEnvironmentVariable ("FLIGHTGAME_SAVE_DIR", Directory.CreateTempSubdirectory ().FullName);
		Engine.Reset ();
		InAppPurchasePopUPController.isInAppPurchasePopUPControllerOpen = false;
		Unity3dStoreKitBinding.answersPaid = false;
		Console.SetOut (output);
		Program.Begin ();
	}

	protected static PlayerPersistentHelper Helper {
		get { return GameObject.FindGameObjectWithTag ("PlayerPersistentHelper").GetComponent<PlayerPersistentHelper> (); }
	}

	protected static PlayerGameInfo Saved {
		get {
			Helper.loadDataBase ();
			return Helper.playerPersistentData.playerGameInfo;
		}
	}

	/// <summary>
	/// Saves a change to the game data, then opens the scene that reads it.
	/// </summary>
	protected static void SaveThenLoad (Action<PlayerGameInfo> change, int scene)
	{
		change (Helper.playerPersistentData.playerGameInfo);
		Helper.SaveDatabase ();
		Application.LoadLevel (scene);
		Engine.Settle ();
	}

	protected static T Get<T> (string name) where T : Component
	{
		return Program.Find (name).GetComponent<T> ();
	}

	protected static string Text (string name)
	{
		return Get<UILabel> (name).text;
	}

	protected static bool On (string name)
	{
		UIButton button = Get<UIButton> (name);
		return button.enabled && button.isEnabled;
	}

	protected static bool Exists (string name)
	{
		return Engine.objects.Any (o => o.name == name);
	}
}

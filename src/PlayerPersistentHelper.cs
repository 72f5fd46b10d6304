/*
 * Keeps the player's save data in a binary file under the persistent data path and exposes it as
 * playerPersistentData. Screens call loadDataBase to read the file, or to build defaults when
 * there is none, then change fields and call SaveDatabase to write the whole object back.
 * ResetDatabase overwrites the file with defaults. Reading goes through a binder that accepts only
 * the save record types.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security;
using System.Security.Cryptography;
using UnityEngine;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

public class PlayerPersistentHelper : MonoBehaviour {
	private const string FILENAME = "playerInfo.bin";
	[HideInInspector]
	public PlayerPersistentData playerPersistentData;

	private static PlayerPersistentHelper control;
	
	string pathToFile;
	
	void Awake()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// On iOS, this makes Mono's serializer use reflection instead of code generated at run
			// time.
			System.Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");
		}
		// Only one helper lives across scenes, and later copies destroy themselves. Every copy sets
		// pathToFile, as a script's Start may find a copy before it is destroyed.
		pathToFile = Application.persistentDataPath + "/" + FILENAME;
		if (control == null)
		{
			DontDestroyOnLoad(gameObject);
			control = this;
		}
		else if (control != this)
		{
			Destroy(gameObject);

		}
	}
	
	public void loadDataBase()
	{
		
		BinaryFormatter bf = new BinaryFormatter ();
		bf.Binder = new PlayerDataBinder ();

		// A missing file gives a fresh default object in memory only; nothing is written until a
		// save.
		if (File.Exists(pathToFile))
		{
			FileStream file = File.Open (pathToFile, FileMode.Open);
			try {
				// A corrupt file or an unexpected type throws out of this method, and the finally
				// block still closes the stream.
				playerPersistentData = (PlayerPersistentData) bf.Deserialize(file);
			} finally {
				file.Close();
			}
		}
		else {
			PlayerInfo playerInfo = new PlayerInfo();
			PlayerGameInfo playerGameInfo = new PlayerGameInfo();
			PlayerSettingsValue playerSettingsValue = new PlayerSettingsValue();
			playerPersistentData = new PlayerPersistentData();
			playerPersistentData.playerInfo = playerInfo;
			playerPersistentData.playerGameInfo = playerGameInfo;
			playerPersistentData.playerSettingsValue = playerSettingsValue;
		}
	}
	
	public void SaveDatabase()
	{
		BinaryFormatter bf = new BinaryFormatter ();
		FileStream file = null;
		if (File.Exists(pathToFile))
			file = File.Open (pathToFile, FileMode.Open);
		else {
			file = File.Create (pathToFile);
		}
		
		
		// The whole object graph is written each time, so every field of playerPersistentData is
		// saved, not just the changed ones.
		bf.Serialize (file, playerPersistentData);
		file.Close ();
		
	}
	
	public void ResetDatabase()
	{
		BinaryFormatter bf = new BinaryFormatter ();
		FileStream file = null;
		if (File.Exists(pathToFile))
			file = File.Open (pathToFile, FileMode.Open);
		else {
			file = File.Create (pathToFile);
		}
		
		
		PlayerInfo playerInfo = new PlayerInfo();
		PlayerGameInfo playerGameInfo = new PlayerGameInfo();
		PlayerSettingsValue playerSettingsValue = new PlayerSettingsValue();
		playerPersistentData = new PlayerPersistentData();
		playerPersistentData.playerInfo = playerInfo;
		playerPersistentData.playerGameInfo = playerGameInfo;
		playerPersistentData.playerSettingsValue = playerSettingsValue;
		bf.Serialize (file, playerPersistentData);
		
		file.Close ();
	}

	private sealed class PlayerDataBinder : SerializationBinder {
		public override Type BindToType (string assemblyName, string typeName)
		{
			// A name that cannot be resolved gives null, matches none of the four types and is
			// rejected the same way.
			Type type = Type.GetType (typeName + ", " + assemblyName);
			if (type == typeof(PlayerPersistentData) || type == typeof(PlayerInfo)
			    || type == typeof(PlayerGameInfo) || type == typeof(PlayerSettingsValue)) {
				return type;
			}
			throw new SerializationException ("Unexpected type in save data: " + typeName);
		}
	}
}

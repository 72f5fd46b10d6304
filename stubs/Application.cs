// Stand-in for the Unity engine's Application; the save folder is FLIGHTGAME_SAVE_DIR, else ~/.local/share/flightgame.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int loadedLevel = -1;

		public static string persistentDataPath {
			get {
				string path = Environment.GetEnvironmentVariable ("FLIGHTGAME_SAVE_DIR")
					?? Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "flightgame");
				Directory.CreateDirectory (path);
				return path;
			}
		}

		public static void LoadLevel (int index)
		{
			Engine.levelToLoad = index;
		}

		public static AsyncOperation LoadLevelAsync (int index)
		{
			return Engine.loading = new AsyncOperation { sceneIndex = index };
		}

		public static void OpenURL (string url)
		{
			// Only prints the URL; Unity opens it in the system's browser.
			Console.WriteLine ("url opened: " + url);
		}
	}
}

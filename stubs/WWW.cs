// Stand-in for the Unity engine's WWW: it loads a file or http URL for real, all of it when it is made.
using System;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
	public class WWW
	{
		public string error;
		byte[] bytes;

		public WWW (string url)
		{
			try {
				bytes = url.StartsWith ("http") ? new HttpClient ().GetByteArrayAsync (url).Result : File.ReadAllBytes (new Uri (url).LocalPath);
			} catch (Exception e) {
				error = e.Message;
			}
		}

		public Texture2D texture {
			get { return new Texture2D { data = bytes }; }
		}
	}
}

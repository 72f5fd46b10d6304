// Stand-in for the Unity engine's AudioSource: there is no sound here, so it prints one line a play.
using System;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying;

		public void Play ()
		{
			isPlaying = true;
			Console.WriteLine ("music: " + clip.name + (loop ? ", on loop" : ""));
		}

		public void PlayOneShot (AudioClip clip)
		{
			Console.WriteLine ("sound: " + clip.name);
		}
	}
}

using UnityEngine;

public class SoundManager2D : MonoBehaviour {

	public static SoundManager2D instance;

	/// <summary>
	/// One clip per EGameMusic entry, in the same order.
	/// </summary>
	public AudioClip[] musicClips;

	void Awake() {
		// Only the first manager lives across scenes, and later copies destroy themselves.
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (gameObject);
		} else {
			Destroy (gameObject);
		}
	}

	public void PlayBackgroundMusic(EGameMusic music)
	{
		AudioSource musicSource = GetComponent<AudioSource> ();
		AudioClip clip = musicClips [(int)music];
		// The menu scenes share one music, so a music that is already playing goes on.
		if (musicSource.isPlaying && musicSource.clip == clip) {
			return;
		}
		musicSource.clip = clip;
		musicSource.loop = true;
		musicSource.Play ();
	}
}

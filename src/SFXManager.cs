/*
 * Plays the game's short sound effects through the AudioSource on the manager's own object, with
 * one method per clip. Each clip plays once on top of whatever is already sounding. The first
 * manager is kept in the static field and survives scene loads, so scripts in any scene reach it
 * through sfxController.
 */
using UnityEngine;

public class SFXManager : MonoBehaviour {

	public static SFXManager sfxController;

	public AudioClip smallClickSound;
	public AudioClip buttonClickSound;
	public AudioClip menuSceneEnterSound;
	public AudioClip backWithTransitionSound;
	public AudioClip switchPlaneSound;
	public AudioClip earnedFuelTimeSound;

	void Awake() {
		// Only the first manager lives across scenes, and later copies destroy themselves.
		if (sfxController == null) {
			sfxController = this;
			DontDestroyOnLoad (gameObject);
		} else {
			Destroy (gameObject);
		}
	}

	public void playSmallClickSound() {
		playOnce (smallClickSound);
	}

	public void playButtonClickSound() {
		playOnce (buttonClickSound);
	}

	public void playMenuSceneEnterSound() {
		playOnce (menuSceneEnterSound);
	}

	public void playBackWithTransition() {
		playOnce (backWithTransitionSound);
	}

	public void playSwitchPlaneSound() {
		playOnce (switchPlaneSound);
	}

	public void playEarnedFuelTime() {
		playOnce (earnedFuelTimeSound);
	}

	private void playOnce(AudioClip clip) {
		GetComponent<AudioSource> ().PlayOneShot (clip);
	}
}

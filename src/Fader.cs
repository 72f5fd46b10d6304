using UnityEngine;

public class Fader : MonoBehaviour {

	public static Fader Instance;

	/// <summary>
	/// A widget over the whole screen; its alpha is the fade.
	/// </summary>
	public UIWidget overlay;

	private float fromAlpha;
	private float toAlpha;
	private float fadeTime;
	private float fadeDuration = 1f;

	void Awake () {
		Instance = this;
	}

	void Update () {
		fadeTime += Time.deltaTime;
		overlay.alpha = Mathf.Lerp (fromAlpha, toAlpha, fadeTime / fadeDuration);
	}

	/// <summary>
	/// The overlay becomes opaque over that many seconds.
	/// </summary>
	public void FadeIn(float seconds)
	{
		fade (1f, seconds);
	}

	public void FadeOut(float seconds)
	{
		fade (0f, seconds);
	}

	private void fade(float alpha, float seconds)
	{
		fromAlpha = overlay.alpha;
		toAlpha = alpha;
		fadeTime = 0f;
		fadeDuration = seconds;
	}
}

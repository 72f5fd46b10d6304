/// <summary>
/// One entry per music clip of SoundManager2D, in the same order.
/// </summary>
public enum EGameMusic {
	SOUND_MUSIC_MENU
}

using UnityEngine;
using System.Collections;

public class UISpriteFromURL : MonoBehaviour {

	/// <summary>
	/// Loads the picture at the URL and, when it loads without error, puts it on the texture.
	/// </summary>
	public void forSprite(UITexture sprite, string url)
	{
		StartCoroutine (loadPicture (sprite, url));
	}

	IEnumerator loadPicture(UITexture sprite, string url)
	{
		WWW www = new WWW (url);
		yield return www;
		if (www.error == null) {
			sprite.mainTexture = www.texture;
		}
	}
}

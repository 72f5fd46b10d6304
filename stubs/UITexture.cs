// Stand-in for the NGUI widget kit's UITexture.
using UnityEngine;

public class UITexture : UIWidget
{
	public Texture2D mainTexture;
}

// Stand-in for the NGUI widget kit's UISprite: it names its sprite; there is no atlas.
public class UISprite : UIWidget
{
	public string spriteName;
}

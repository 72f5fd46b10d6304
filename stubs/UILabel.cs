// Stand-in for the NGUI widget kit's UILabel.
public class UILabel : UIWidget
{
	public string text = "";
}

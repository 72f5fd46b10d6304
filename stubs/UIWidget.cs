// Stand-in for the NGUI widget kit's UIWidget: nothing is drawn; a widget keeps its colour.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;

	public float alpha {
		get { return color.a; }
		set { color.a = value; }
	}
}

// Stand-in for the NGUI widget kit's UISlider.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public float value;
}

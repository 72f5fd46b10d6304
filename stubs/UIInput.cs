// Stand-in for the NGUI widget kit's UIInput: the start types its text.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public string value = "";
}

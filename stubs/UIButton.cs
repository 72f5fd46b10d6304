// Stand-in for the NGUI widget kit's UIButton: a tap reaches onClick only while enabled and isEnabled.
using System;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
	public Action onClick;

	public void OnClick ()
	{
		if (enabled && isEnabled && onClick != null) {
			onClick ();
		}
	}
}

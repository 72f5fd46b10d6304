// Stand-in for the NGUI widget kit's TweenPosition: while enabled it moves localPosition, then calls onFinished.
using System;
using UnityEngine;

public class TweenPosition : MonoBehaviour
{
	public Vector3 from;
	public Vector3 to;
	public float duration = 1f;
	public Action onFinished;
	float factor;
	float direction = 1f;

	public TweenPosition ()
	{
		enabled = false;
	}

	public void PlayForward ()
	{
		direction = 1f;
		enabled = true;
	}

	public void PlayReverse ()
	{
		direction = -1f;
		enabled = true;
	}

	/// <summary>
	/// NGUI also snaps the widget to its start here; this stub waits for Update.
	/// </summary>
	public void ResetToBeginning ()
	{
		factor = direction < 0 ? 1f : 0f;
	}

	void Update ()
	{
		factor = Math.Clamp (factor + direction * Time.deltaTime / duration, 0f, 1f);
		transform.localPosition = from + (to - from) * factor;
		if (factor == (direction < 0 ? 0f : 1f)) {
			enabled = false;
			if (onFinished != null) {
				onFinished ();
			}
		}
	}
}

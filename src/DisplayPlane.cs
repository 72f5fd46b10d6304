using UnityEngine;

/// <summary>
/// A plane shown in the shop. Its name is its object's name, and its stats run from 0 to 1, as the
/// sliders show them.
/// </summary>
public class DisplayPlane : MonoBehaviour {

	public float speed;
	public float power;
	public float climbrate;
	public float weight;
}

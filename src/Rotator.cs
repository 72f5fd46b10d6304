using UnityEngine;

public class Rotator : MonoBehaviour {

	public float rotateSpeed = 5f;
	// Use this for initialization
	void Update () {
		// The object turns rotateSpeed degrees per second around Y, independent of frame rate.
		transform.Rotate (new Vector3 (0, rotateSpeed * Time.deltaTime, 0));
	}
}

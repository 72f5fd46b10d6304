using UnityEngine;

public class CamControllerUI : MonoBehaviour {

	/// <summary>
	/// While a plane is switched, the camera pulls back to this field of view.
	/// </summary>
	public float switchFieldOfView = 75f;

	private float normalFieldOfView;
	private bool isSwitching;

	void Start () {
		normalFieldOfView = GetComponent<Camera> ().fieldOfView;
	}

	void Update () {
		Camera shopCamera = GetComponent<Camera> ();
		float targetFieldOfView = isSwitching ? switchFieldOfView : normalFieldOfView;
		shopCamera.fieldOfView = Mathf.Lerp (shopCamera.fieldOfView, targetFieldOfView, 5f * Time.deltaTime);
	}

	public void isPlaneSwitchAnimation(bool isOn)
	{
		isSwitching = isOn;
	}
}

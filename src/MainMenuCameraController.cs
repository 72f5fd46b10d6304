/*
 * Cycles through a set of menu cameras with one active at a time. Awake records the start
 * positions of the first two cameras and activates the first. Each switch resets the outgoing
 * camera, advances the counter and schedules the next switch after switchTime, while Update gives
 * the active camera a slow drift or zoom.
 */
using UnityEngine;

public class MainMenuCameraController : MonoBehaviour
{
	public int currentCamera;
	public GameObject[] cameras;
	private Vector3 camera1Position;
	private Vector3 camera2Position;

	public Transform point1;

	public float switchTime = 2f;


	
	void Awake ()
	{
		// At least two cameras are needed here; resetCamera restores these positions when camera 0
		// or 1 is switched away from.
		camera1Position = cameras [0].transform.position;
		camera2Position = cameras [1].transform.position;
		performSwitch ();
	}
	
	void Update ()
	{
		
		// The counter grows without bound and is reduced modulo the camera count, so with three
		// cameras a counter of 4 picks camera 1.
		int currentCameraIndex = currentCamera % cameras.Length;
		
		Camera currentCam = cameras [currentCameraIndex].camera;
		Transform currentCamTransform = cameras [currentCameraIndex].transform;
		Vector3 currentCamPosition = currentCamTransform.position;
		switch (currentCameraIndex) {
		case 0:
			// A lerp factor of 0.15 times frame time eases slowly: at 60 frames a second, each
			// frame closes about 0.25% of the remaining gap.
			float newY = Mathf.Lerp(currentCamTransform.position.y,-0.2f,0.15f * Time.deltaTime);
			currentCamTransform.position = new Vector3(currentCamPosition.x, newY, currentCamPosition.z);
			break;
			
		case 1:
			currentCamTransform.LookAt(point1);
			currentCamTransform.Translate(Vector3.up * 0.15f *  Time.deltaTime);
			currentCam.fieldOfView = Mathf.Lerp(currentCam.fieldOfView,35, 0.25f * Time.deltaTime);
			break;


		case 2:
			currentCam.fieldOfView = Mathf.Lerp(currentCam.fieldOfView,35, 0.15f * Time.deltaTime);
			break;
		default:
			
			break;
		}
		
		
	}
	
	public void switchCamera ()
	{	
		resetCamera ();
		currentCamera++;
		performSwitch ();
	}
	
	private void performSwitch ()
	{
		for (int i=0; i<cameras.Length; i++) {
						
			if (i == currentCamera % cameras.Length) {
				cameras [i].SetActive (true);
			} else {
				cameras [i].SetActive (false);
			}
		}
		// Invoke calls the method by name, so renaming switchCamera stops the cycle.
		Invoke ("switchCamera", switchTime);
	}
	
	private void resetCamera ()
	{
		int currentCameraIndex = currentCamera % cameras.Length;
		Camera currentCam = cameras [currentCameraIndex].camera;
		switch (currentCameraIndex) {
		case 0:
			cameras [currentCameraIndex].transform.position = camera1Position;
			break;
			
		case 1:
			cameras [currentCameraIndex].transform.position = camera2Position;

				currentCam.fieldOfView = 50;
			break;


		case 2:
			currentCam.fieldOfView = 50;
			break;
		default:
			
			break;
		}
		
	}
}

/*
 * Loads the scene stored in the static sceneToLoad asynchronously and updates a percent label each
 * frame; a progress of 0.456 shows "Loading 45%".
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {

	public static EScenes sceneToLoad;


	public UILabel progressText;

	void Start () {
		StartCoroutine (DisplayLoadingBar ());
	}

	IEnumerator DisplayLoadingBar () {
		
		AsyncOperation async = Application.LoadLevelAsync((int)sceneToLoad);
		
		while (!async.isDone) {
			progressText.text = "Loading " + (int) (async.progress * 100) + "%";
			yield return null;
		}
	}
	
}

/*
 * Shows one plane model at a time from the DisplayPlane components under this object, starting
 * with the saved planeOwned index. The plane array and the displayed index are static, so
 * PlaneSelection can browse with nextPlane and previousPlane, which wrap around at both ends.
 */
using UnityEngine;

public class PlaneDisplayController : MonoBehaviour {

	public static DisplayPlane[] planes;
	public static int planeDisplayedIndex;

	private PlayerPersistentHelper playerPersistentHelper;
	// Use this for initialization
	void Start () {
		playerPersistentHelper = GameObject.FindGameObjectWithTag ("PlayerPersistentHelper").GetComponent<PlayerPersistentHelper> ();
		playerPersistentHelper.loadDataBase ();
		planes = gameObject.GetComponentsInChildren<DisplayPlane> ();
		PlayerGameInfo playerGameInfo = playerPersistentHelper.playerPersistentData.playerGameInfo;
		planeDisplayedIndex = playerGameInfo.planeOwned;
		displayPlaneAtIndex (planeDisplayedIndex);

	}


	public static void displayPlaneAtIndex(int index)
	{
				// An index outside the array hides every plane.
				for (int i = 0; i< planes.Length; i++) {

						if (i == index) {
								planes [i].gameObject.SetActive (true);
						} else {
								planes [i].gameObject.SetActive (false);
						}
				}
	}

	public static void nextPlane()
	{
		planeDisplayedIndex = planeDisplayedIndex + 1;
		// With five planes, index 4 wraps to 0 here, and previousPlane wraps 0 to 4.
		if(planeDisplayedIndex > planes.Length - 1)
		{
			planeDisplayedIndex = 0;
		}
		displayPlaneAtIndex (planeDisplayedIndex);
	}

	public static void previousPlane()
	{
		planeDisplayedIndex = planeDisplayedIndex - 1;
		if(planeDisplayedIndex < 0)
		{
			planeDisplayedIndex = planes.Length - 1;
		}
		displayPlaneAtIndex (planeDisplayedIndex);
	}
}

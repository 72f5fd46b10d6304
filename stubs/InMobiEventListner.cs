// Stand-in for the InMobi ad network's listener: there are no ads here; it lives across scenes.
using System;
using UnityEngine;

public class InMobiEventListner : MonoBehaviour
{
	void Awake ()
	{
		DontDestroyOnLoad (gameObject);
	}

	public void displayInterstital ()
	{
		Console.WriteLine ("ad: an interstitial was asked for; the ad stand-in shows none");
	}
}

/*
 * Seeds the RemoveAds setting on first launch, then loads the MainMenu scene on every start.
 */
using UnityEngine;

public class TitlePageHandler : MonoBehaviour {

	void Start () {

		if (!PlayerPrefs.HasKey ("ZombieDummyPref")) {

			PlayerPrefs.SetInt ("ZombieDummyPref", 1);
			PlayerPrefs.SetInt ("RemoveAds", 0);
			Debug.Log ("In title");
		}

		Application.LoadLevel ("MainMenu");
	}
}

/*
 * Seeds saved defaults only on the first launch, since the marker key stops later launches from
 * overwriting them.
 */
using UnityEngine;

public class SetPlayerPref : MonoBehaviour {

	void Start () {

		if (!PlayerPrefs.HasKey ("NewPlayerPref")) {

			Debug.Log ("New Player Pref");

			PlayerPrefs.SetInt ("NewPlayerPref", 1);
			PlayerPrefs.SetInt ("YouTube", 0);
			PlayerPrefs.SetString ("YouTubeLink", "https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");

		}
	}
}

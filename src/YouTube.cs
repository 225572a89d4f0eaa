using UnityEngine;

public class YouTube : MonoBehaviour {

	void Start ()
	{
		// GetInt returns 0 for a missing key, so the prompt shows even before the flag exists.
		if (PlayerPrefs.GetInt ("YouTube") == 0) {				// if the player hasnt subscribe to my YouTube channel then show it

			gameObject.SetActive (true);

		} else {

			gameObject.SetActive (false);						// if they did then dont show
		}
	}

	public void SubscribeYouTube ()
	{
		PlayerPrefs.SetInt ("YouTube", 1);
		Debug.Log ("Youtube Link " + PlayerPrefs.GetString ("YouTubeLink"));
		Application.OpenURL (PlayerPrefs.GetString ("YouTubeLink"));
		Debug.Log ("Youtube Link " + PlayerPrefs.GetString ("YouTubeLink"));
		gameObject.SetActive (false);

	}
}

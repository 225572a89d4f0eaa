using UnityEngine;

/// <summary>
/// Rating prompt. The "RateUs" count decides whether it appears, and any rating stores 50 so it
/// stops appearing.
/// </summary>
public class RateUsScript : MonoBehaviour
{
	
	public GameObject Star1;											// star1,2,3,4,5 of the 5 stars that can be selected 
	public GameObject Star2;
	public GameObject Star3;
	public GameObject Star4;
	public GameObject Star5;
	public GameObject ThanksText;										// thanks text for rating the game
	public GameObject RateUsPanel;										// rateus panel

	void Start ()
	{
		if (!PlayerPrefs.HasKey ("SerPlayerPref")) {		// find if its the first time the player open the game

			PlayerPrefs.SetInt ("SerPlayerPref", 1);					// setting up some playerprefs
			PlayerPrefs.SetInt("RateUs", 0);

		} 

		// The panel shows only for a count of exactly 1, 2 or 5. The first-run 0 keeps it hidden.
		int rateUsCount = PlayerPrefs.GetInt ("RateUs");				// show rate us panel only for certain rate us counts

		if (rateUsCount == 1) {
			RateUsPanel.SetActive (true);
		} else if (rateUsCount == 2) {
			RateUsPanel.SetActive (true);
		} else if (rateUsCount == 5) {
			RateUsPanel.SetActive (true);
		} else {
			RateUsPanel.SetActive (false);
		}
		Debug.Log ("Rate Us Count " + rateUsCount);

		Star1.SetActive (false);										// five stars are set to false before the player rates
		Star2.SetActive (false);
		Star3.SetActive (false);
		Star4.SetActive (false);
		Star5.SetActive (false);
	}


	public void RateOneStar ()
	{
		Star1.SetActive (true);											// set the star1 to true

		// 50 matches none of the counts checked in Start, so the panel stays hidden on later runs.
		PlayerPrefs.SetInt ("RateUs", 50);								// set the playerpref playerpref to 50 so the player doesnt see the dialog 

		ThanksText.SetActive (true);									// thanks text is displayed

		// Invoke finds the method by name, so renaming CloseRateUsPanel breaks this with no
		// compile error.
		Invoke ("CloseRateUsPanel", 2f);								// the rate us panel is closed after 2 seconds
	}

	public void RateTwoStars ()
	{
		Star1.SetActive (true);
		Star2.SetActive (true);

		PlayerPrefs.SetInt ("RateUs", 50);

		ThanksText.SetActive (true);

		Invoke ("CloseRateUsPanel", 2f);
	}

	public void RateThreeStars ()
	{
		Star1.SetActive (true);
		Star2.SetActive (true);
		Star3.SetActive (true);

		PlayerPrefs.SetInt ("RateUs", 50);

		ThanksText.SetActive (true);

		Invoke ("CloseRateUsPanel", 2f);
	}
		
	public void RateFourStars ()
	{
		Star1.SetActive (true);
		Star2.SetActive (true);
		Star3.SetActive (true);
		Star4.SetActive (true);

		PlayerPrefs.SetInt ("RateUs", 50);

		ThanksText.SetActive (true);

		Invoke ("CloseRateUsPanel", 2f);
	}

	public void RateFiveStars ()
	{
		Star1.SetActive (true);
		Star2.SetActive (true);
		Star3.SetActive (true);
		Star4.SetActive (true);
		Star5.SetActive (true);

		PlayerPrefs.SetInt ("RateUs", 50);

		ThanksText.SetActive (true);
		// RateGame hides the panel itself before opening the store page.
		Invoke ("RateGame", 1.5f);											// go to the url in which the game is rated on google play
	}

	public void BackButton ()
	{
		RateUsPanel.SetActive (false);
	}

	void CloseRateUsPanel ()
	{
		RateUsPanel.SetActive (false);
	}

	void RateGame () 
	{
		RateUsPanel.SetActive (false);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.app");
	}

}

/*
 * Button component that, when clicked, logs a message and opens the developer's store listing
 * page.
 */
using UnityEngine;
using UnityEngine.UI;
using GameFramework.UI.Buttons.Components.AbstractClasses;
using GameFramework.Advertising;
using Stores;

[RequireComponent(typeof(Button))]
[HelpURL("http://www.flipwebapps.com/game-framework/advertising/")]
public class OnButtonClickShowMoreGames : OnButtonClick
{
	void Start()
	{

	}

    public override void OnClick()
    {
        Debug.Log("ShowMoreGames");

        // Application.OpenURL opens the address outside the game.
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
}

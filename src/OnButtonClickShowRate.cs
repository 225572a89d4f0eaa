/*
 * Button component that opens the developer's store page when clicked and, unless RemoveAds is
 * set, shows a top banner ad two seconds after start.
 */
using UnityEngine;
using UnityEngine.UI;
using GameFramework.UI.Buttons.Components.AbstractClasses;
using GameFramework.Advertising;
using Stores;

[RequireComponent(typeof(Button))]
[HelpURL("http://www.flipwebapps.com/game-framework/advertising/")]
public class OnButtonClickShowRate : OnButtonClick
{
	void Start()
	{
        // An unset RemoveAds key reads as 0, so the banner shows by default.
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
            Invoke("ShowBanner", 2);
	}

    void ShowBanner()
    {
        AdmobHandler.Instance.ShowBannerTop();
    }

    public override void OnClick() {

        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
}

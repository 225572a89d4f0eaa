/*
 * Customizes the base game-over dialog for win and loss outcomes. Show first runs the base dialog,
 * then turns named child objects on or off by outcome, fills in the head-shot count from the
 * current level's variables, and triggers a win or loss ad. A win also runs the shared
 * level-complete processing. Continue moves on to the next level's scene, while the other button
 * handlers only log.
 */
using GameFramework.GameObjects;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Game;
using GameFramework.GameStructure.Levels;
using GameFramework.GameStructure.Worlds;
using GameFramework.UI.Other;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

namespace GameFramework.UI.Dialogs.Components
{
    public class Z_GameOver : GameOver
    {
        public Z_GameOver()
        {
            
        }

        public override void Show( bool isWon )
        {
            base.Show( isWon );

            // Each child below is switched by isWon or its negation, so loss-only and win-only
            // objects never show together.
            GameObjectHelper.SafeSetActive( GameObjectHelper.GetChildNamedGameObject( DialogInstance.gameObject, "LevelLost", true ), !isWon );
            GameObjectHelper.SafeSetActive( GameObjectHelper.GetChildNamedGameObject( DialogInstance.gameObject, "ZombieGotLabel", true ), !isWon );

            GameObjectHelper.SafeSetActive( GameObjectHelper.GetChildNamedGameObject( DialogInstance.gameObject, "LevelWon", true ), isWon );
			GameObjectHelper.SafeSetActive( GameObjectHelper.GetChildNamedGameObject( DialogInstance.gameObject, "AreaSecuredLabel", true ), isWon );

			GameObjectHelper.SafeSetActive( GameObjectHelper.GetChildNamedGameObject( DialogInstance.gameObject, "MoreGames", true ), !isWon );
			GameObjectHelper.SafeSetActive( GameObjectHelper.GetChildNamedGameObject( DialogInstance.gameObject, "Continue", true ), isWon );
			GameObjectHelper.SafeSetActive( GameObjectHelper.GetChildNamedGameObject( DialogInstance.gameObject, "Retry", true ), !isWon );

			GameObjectHelper.SafeSetActive( GameObjectHelper.GetChildNamedGameObject( DialogInstance.gameObject, "FacebookPostButton", true ), isWon );


			// The head-shot count is read from the level variable "HeadShots" and written as text
			// into the HeadShotsResult child.
			GameObject headShots = GameObjectHelper.GetChildNamedGameObject( DialogInstance.gameObject, "HeadShots", true );


			UIHelper.SetTextOnChildGameObject( headShots, "HeadShotsResult", Singleton<LevelManager>.Instance.Level.Variables.GetInt( "HeadShots" ).Value.ToString(), true );

			// A loss only plays the loss ad and does no level-complete processing.
			if ( isWon )
			{
				LevelDoneAds.instance.LevelCompleteAd();
				GameHelper.ProcessCurrentLevelComplete();
			}
			else
			{
				LevelDoneAds.instance.LevelLoseAd();
			}
        }



        public void FacebookShare()
        {
            print("facebookshare");
        }

        public void MoreGames()
		{
			Debug.Log ("MoreGames");

		}

		public void WatchVideoCoins()
		{
			Debug.Log ("Watch Video");
			
		}

		public void Continue()
		{
			Debug.Log ("Continue");

            // PlayerPrefs.GetInt returns 0 for a missing key, so the top banner shows unless
            // "RemoveAds" has been stored as non-zero.
            if (PlayerPrefs.GetInt("RemoveAds") == 0)
            {
                AdmobHandler.Instance.ShowBannerTop();
            }                

            
            // The next level is selected before the scene load.
            Singleton<GameManager>.Instance.Levels.SelectNext();
            
            // ContinueScene is used as a format pattern with the selected world's number; a
            // pattern such as "World{0}" with world 2 gives "World2".
            GameManager.LoadSceneWithTransitions(string.Format(ContinueScene, Singleton<GameManager>.Instance.Worlds.Selected.Number));
        }
    }
}

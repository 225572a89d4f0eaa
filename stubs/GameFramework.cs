// Stand-in for the game framework (the GameFramework.* namespaces): a small working replacement with
// only the members that the scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using GameFramework.GameObjects;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure.Levels;
using GameFramework.GameStructure.Worlds;
using UnityEngine;
using UnityEngine.UI;

namespace GameFramework.GameObjects
{
	public static class GameObjectHelper
	{
		/// <summary>Searches the children at any depth; inactive ones and theirs only when asked.</summary>
		public static GameObject GetChildNamedGameObject(GameObject parent, string name, bool includeInactive)
		{
			foreach (var child in parent.children.Where(c => includeInactive || c.activeSelf))
			{
				var found = child.name == name ? child : GetChildNamedGameObject(child, name, includeInactive);
				if (found != null) return found;
			}
			return null;
		}

		public static void SafeSetActive(GameObject gameObject, bool active)
		{
			if (gameObject != null) gameObject.SetActive(active);
		}
	}
}

namespace GameFramework.GameObjects.Components
{
	public class Singleton<T> : MonoBehaviour where T : Singleton<T>
	{
		public static T Instance;

		protected void Awake() => Instance = (T)this;
	}
}

namespace GameFramework.UI.Other
{
	public static class UIHelper
	{
		public static void SetTextOnChildGameObject(GameObject parent, string name, string text, bool includeInactive) =>
			GameObjectHelper.GetChildNamedGameObject(parent, name, includeInactive).GetComponent<Text>().text = text;
	}
}

namespace GameFramework.GameStructure
{
	public class Player
	{
		public int Coins;
	}

	public class GameItemManager<T> : List<T>
	{
		int selected;
		public T Selected => this[selected];

		public void SelectNext() => selected = Math.Min(selected + 1, Count - 1);
	}

	public class GameManager : Singleton<GameManager>
	{
		public readonly Player Player = new Player();
		public readonly GameItemManager<World> Worlds = new GameItemManager<World>();
		public readonly GameItemManager<Level> Levels = new GameItemManager<Level>();

		public static void LoadSceneWithTransitions(string sceneName) => Application.LoadLevel(sceneName);
	}

	public static class GameHelper
	{
		public static void ProcessCurrentLevelComplete() => LevelManager.Instance.Level.IsCompleted = true;
	}
}

namespace GameFramework.GameStructure.Worlds
{
	public class World
	{
		public int Number;
	}
}

namespace GameFramework.GameStructure.Levels
{
	public class Level
	{
		public int Number;
		public bool IsCompleted;
		public readonly Variables Variables = new Variables();
	}

	public class Variables : Dictionary<string, int>
	{
		public IntVariable GetInt(string name) => new IntVariable { Value = this.GetValueOrDefault(name) };
	}

	public class IntVariable
	{
		public int Value;
	}

	/// <summary>The scene's level: the one that GameManager has selected.</summary>
	public class LevelManager : Singleton<LevelManager>
	{
		public Level Level => GameManager.Instance.Levels.Selected;
	}
}

namespace GameFramework.UI.Dialogs.Components
{
	public class DialogInstance : MonoBehaviour { }

	public class GameOver : MonoBehaviour
	{
		public DialogInstance DialogInstance;
		public string ContinueScene;

		public virtual void Show(bool isWon) => DialogInstance.gameObject.SetActive(true);
	}
}

namespace GameFramework.UI.Buttons.Components.AbstractClasses
{
	public abstract class OnButtonClick : MonoBehaviour
	{
		public abstract void OnClick();
	}
}

namespace GameFramework.Advertising { }
namespace GameFramework.GameStructure.Game { }
namespace Stores { }
namespace Invert.StateMachine { }

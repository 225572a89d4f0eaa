// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI): only what the scripts and the example
// host call. Engine makes the engine's calls: Awake, Start, Invoke'd methods and scene loads.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Unity's test for a live object; nothing is destroyed here.
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null);
	}

	public class GameObject : Object
	{
		public readonly List<GameObject> children = new List<GameObject>();
		readonly List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name, params GameObject[] children)
		{
			this.name = name;
			this.children.AddRange(children);
		}

		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			Engine.Added(component as MonoBehaviour);
			return component;
		}

		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
	}

	public class Component : Object
	{
		public GameObject gameObject;
	}

	public class MonoBehaviour : Component
	{
		public void Invoke(string methodName, float time) =>
			Engine.invoked.Add((Engine.now + (int)Math.Round(time * 1000), this, methodName));

		public static void print(object message) => Debug.Log(message);
	}

	/// <summary>The engine's loop, in frames of 0.1 s: a requested scene is loaded, new behaviours
	/// are started, and Invoke'd methods are called once their time has come.</summary>
	public static class Engine
	{
		public static Action<string> sceneLoader;
		internal static string sceneToLoad;
		static readonly List<MonoBehaviour> toStart = new List<MonoBehaviour>();
		internal static readonly List<(int at, MonoBehaviour target, string method)> invoked = new List<(int, MonoBehaviour, string)>();
		internal static int now;     // milliseconds of frame time

		internal static void Added(MonoBehaviour behaviour)
		{
			if (behaviour == null) return;
			Call(behaviour, "Awake");
			toStart.Add(behaviour);
		}

		/// <summary>Runs what is due now, then frames until that many seconds have passed.</summary>
		public static void Update(float seconds)
		{
			for (int end = now + (int)Math.Round(seconds * 1000); ; now += 100)
			{
				while (RunNext()) { }
				if (now >= end) return;
			}
		}

		public static void Reset()
		{
			sceneToLoad = null;
			toStart.Clear();
			invoked.Clear();
		}

		static bool RunNext()
		{
			string scene = sceneToLoad;
			if (scene != null)
			{
				Reset();    // the old scene's objects go, and their pending calls with them
				sceneLoader(scene);
				return true;
			}
			var start = toStart.FirstOrDefault();
			if (start != null)
			{
				toStart.RemoveAt(0);
				Call(start, "Start");
				return true;
			}
			int due = invoked.FindIndex(i => i.at <= now);
			if (due < 0) return false;
			var (_, target, method) = invoked[due];
			invoked.RemoveAt(due);
			Call(target, method);
			return true;
		}

		static void Call(MonoBehaviour target, string method) => target.GetType()
			.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(target, null);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	/// <summary>Kept for the process, as on one device.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static bool HasKey(string key) => values.ContainsKey(key);
		public static int GetInt(string key) => values.GetValueOrDefault(key) as int? ?? 0;
		public static void SetInt(string key, int value) => values[key] = value;
		public static string GetString(string key) => values.GetValueOrDefault(key) as string ?? "";
		public static void SetString(string key, string value) => values[key] = value;
		public static void DeleteAll() => values.Clear();
	}

	public static class Application
	{
		public static string openedURL, loadedLevelName;

		public static void OpenURL(string url) => Debug.Log("Opened URL " + (openedURL = url));

		public static void LoadLevel(string name) => Debug.Log("Loading scene " + (Engine.sceneToLoad = loadedLevelName = name));
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}

	public class HelpURLAttribute : Attribute
	{
		public HelpURLAttribute(string url) { }
	}
}

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour { }

	public class Text : MonoBehaviour
	{
		public string text;
	}
}

namespace UnityEngine.Advertisements { }

// Stand-in for the Unity engine (namespace UnityEngine), which cannot run here: only the members that
// the game's scripts and the host call, written for this project. Nothing is drawn or played.
// Engine is the stand-in's own: one host call (Run) plays Unity's frame loop.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		public bool activeSelf = true;

		public GameObject(string name)
		{
			this.name = name;
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		// Objects here have no children, so this sets the object itself.
		public void SetActiveRecursively(bool state)
		{
			SetActive(state);
		}

		readonly List<Component> components = new List<Component>();

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour)
			{
				Engine.Add(behaviour);
			}
			return component;
		}

		public void SendMessage(string methodName)
		{
			foreach (Component component in components.ToArray())
			{
				Engine.Call(component, methodName);
			}
		}
	}

	public class Component
	{
		public GameObject gameObject;
	}

	public class MonoBehaviour : Component
	{
		public void Invoke(string methodName, float time)
		{
			Engine.Invoke(this, methodName, time);
		}

		// Runs the coroutine to its first yield; nothing here waits on what it yields.
		public void StartCoroutine(IEnumerator routine)
		{
			routine.MoveNext();
		}
	}

	public class AudioSource : Component
	{
		public void Play()
		{
			Debug.Log("+++ AudioSource.Play " + gameObject.name);
		}
	}

	public static class Engine
	{
		public const float frameTime = 1f / 32;
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> toStart = new List<MonoBehaviour>();
		static readonly List<(float time, MonoBehaviour target, string methodName)> invokes = new List<(float, MonoBehaviour, string)>();

		internal static void Add(MonoBehaviour behaviour)
		{
			behaviours.Add(behaviour);
			toStart.Add(behaviour);
		}

		internal static void Invoke(MonoBehaviour target, string methodName, float time)
		{
			invokes.Add((Time.time + time, target, methodName));
		}

		internal static void Call(object target, string methodName)
		{
			MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(target, null);
		}

		// The host loads a new scene: the behaviours and pending Invokes of the old one are dropped.
		public static void LoadScene(string name)
		{
			behaviours.Clear();
			toStart.Clear();
			invokes.Clear();
			Application.loadedLevelName = name;
		}

		// The scene reloads: every behaviour Starts again on the next frame.
		internal static void Reload()
		{
			toStart.AddRange(behaviours);
		}

		// Plays frames for this many seconds of real time (one frame at least); game time moves on
		// by Time.timeScale in each, so no Invoke comes due while the game is paused.
		public static void Run(float seconds)
		{
			do
			{
				MonoBehaviour[] starting = toStart.ToArray();
				toStart.Clear();
				foreach (MonoBehaviour behaviour in starting)
				{
					Call(behaviour, "Start");
				}
				Time.time += frameTime * Time.timeScale;
				var due = invokes.FindAll(i => i.time <= Time.time);
				invokes.RemoveAll(i => i.time <= Time.time);
				due.Sort((a, b) => a.time.CompareTo(b.time));
				foreach (var i in due)
				{
					Call(i.target, i.methodName);
				}
				foreach (MonoBehaviour behaviour in behaviours.ToArray())
				{
					Call(behaviour, "OnGUI");
				}
				seconds -= frameTime;
			}
			while (seconds > 0);
		}
	}

	public static class Application
	{
		public static int loadedLevel = 1;
		public static string loadedLevelName;

		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			Engine.Reload();
		}

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			return new AsyncOperation(levelName);
		}
	}

	// Loading is instant here, but, as in Unity, held at 0.9 until allowSceneActivation is set.
	public class AsyncOperation
	{
		readonly string levelName;
		bool activation = true;

		public AsyncOperation(string levelName)
		{
			this.levelName = levelName;
		}

		public bool allowSceneActivation
		{
			get { return activation; }
			set
			{
				activation = value;
				if (value)
				{
					Application.loadedLevelName = levelName;
				}
			}
		}

		public bool isDone
		{
			get { return activation; }
		}

		public float progress
		{
			get { return activation ? 1f : 0.9f; }
		}
	}

	public static class Time
	{
		public static float time;
		public static float timeScale = 1;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console.WriteLine(message);
		}
	}

	public record struct Color(float r, float g, float b, float a)
	{
		public static readonly Color green = new Color(0, 1, 0, 1);
		public static readonly Color red = new Color(1, 0, 0, 1);
		public static readonly Color gray = new Color(0.5f, 0.5f, 0.5f, 1);
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> saved = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			return saved.TryGetValue(key, out object value) ? (int)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			saved[key] = value;
		}

		public static float GetFloat(string key, float defaultValue = 0)
		{
			return saved.TryGetValue(key, out object value) ? (float)value : defaultValue;
		}

		public static void SetFloat(string key, float value)
		{
			saved[key] = value;
		}

		public static void DeleteAll()
		{
			saved.Clear();
		}
	}
}

// Stand-in for the Unity player loop: the frame step the host calls, delayed destruction, key
// presses, scene loads through the host's builders, and the Time, Input, Application,
// SceneManager, Debug and AudioListener statics that read them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		public static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<(Object obj, float due)> doomed = new List<(Object, float)>();
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>();
		internal static int? sceneToLoad;
		internal static int level;

		/// <summary>
		/// One frame: Start for new scripts, Update, LateUpdate, then due destroys and a requested
		/// scene load.
		/// </summary>
		public static void Step(float seconds)
		{
			Time.unscaledDeltaTime = seconds;
			Time.realtimeSinceStartup += seconds;
			Time.time += seconds * Time.timeScale;
			down = new HashSet<KeyCode>(pressed);
			pressed.Clear();
			List<MonoBehaviour> scripts = Scripts();
			foreach (MonoBehaviour b in scripts.Where(b => b.live && !b.started))
			{
				b.started = true;
				b.Call("Start");
			}
			foreach (string message in new[] { "Update", "LateUpdate" })
				foreach (MonoBehaviour b in scripts)
					if (b.live)
						b.Call(message);
			foreach ((Object obj, float due) d in doomed.Where(d => d.due <= Time.time).ToList())
			{
				doomed.Remove(d);
				Remove(d.obj);
			}
			if (sceneToLoad is int index)
			{
				sceneToLoad = null;
				foreach (GameObject g in objects.Where(g => !g.keep && g.transform.parent == null).ToList())
					Remove(g);
				level = index;
				if (builders.TryGetValue(index, out Action build))
					build();
			}
		}

		public static void Press(KeyCode key) => pressed.Add(key);

		public static void Quit()
		{
			foreach (MonoBehaviour b in Scripts().Where(b => b.live))
				b.Call("OnApplicationQuit");
		}

		/// <summary>
		/// Empties the world, as a fresh start of the player does.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject g in objects.ToList())
				Remove(g);
			doomed.Clear();
			pressed.Clear();
			down.Clear();
			sceneToLoad = null;
			Time.timeScale = 1f;
			AudioListener.volume = 1f;
		}

		static List<MonoBehaviour> Scripts() => objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();

		internal static void Destroy(Object obj, float t) => doomed.Add((obj, Time.time + t));

		/// <summary>
		/// No OnDestroy is ever called here, unlike Unity, which calls it on each destroyed script
		/// after OnDisable.
		/// </summary>
		static void Remove(Object obj)
		{
			if (obj is Component c)
			{
				c.destroyed = true;
				(c as MonoBehaviour)?.Sync();
				c.gameObject.components.Remove(c);
			}
			else if (obj is GameObject g && !g.destroyed)
			{
				List<GameObject> all = g.Descendants().ToList();
				foreach (GameObject o in all)
					o.destroyed = true;
				foreach (GameObject o in all)
					foreach (Component part in o.components)
					{
						part.destroyed = true;
						(part as MonoBehaviour)?.Sync();
					}
				g.transform.parent?.children.Remove(g.transform);
				objects.RemoveAll(all.Contains);
			}
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float unscaledDeltaTime;
		public static float realtimeSinceStartup;
		internal static float time;
	}

	/// <summary>
	/// Only Z exists here, unlike Unity's full KeyCode set, so Play's key line fails to parse any
	/// other key name.
	/// </summary>
	public enum KeyCode { Z }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Host.down.Contains(key);
	}

	public static class Application
	{
		public static int loadedLevel => Host.level;
		public static void LoadLevel(int index) => Host.sceneToLoad = index;
		/// <summary>
		/// Only prints the URL; Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) => Debug.Log("Opening " + url);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		/// <summary>
		/// Prints only the type and message; Unity also logs the stack trace.
		/// </summary>
		public static void LogException(Exception exception) => Console.WriteLine(exception.GetType().Name + ": " + exception.Message);
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
	}

	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) => Application.LoadLevel(sceneBuildIndex);
		public static Scene GetActiveScene() => new Scene { buildIndex = Host.level };
	}
}

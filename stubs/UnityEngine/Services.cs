// Stand-in for Unity's static services: Time, Debug, PlayerPrefs, Application, SceneManager, Input,
// Screen and Cursor. Values a device would give (platform, reachability, keys) are set by the host or a test.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float timeScale { get; set; } = 1;
		public static int frameCount { get; private set; }

		internal static void Advance(float dt)
		{
			frameCount++;
			unscaledDeltaTime = dt;
			deltaTime = dt * timeScale;
			time += deltaTime;
		}
		internal static void Reset() { time = deltaTime = unscaledDeltaTime = 0; timeScale = 1; frameCount = 0; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	/// <summary>Kept in memory; Save() writes them to PlayerPrefs.txt in the working folder, read back at the next start.</summary>
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (File.Exists(FileName))
					foreach (string line in File.ReadAllLines(FileName))
					{
						string[] part = line.Split('\t');
						if (part.Length != 3) continue;
						string key = Uri.UnescapeDataString(part[1]), text = Uri.UnescapeDataString(part[2]);
						values[key] = part[0] == "i" ? int.Parse(text) : (object)text;
					}
				return values;
			}
		}

		internal static void ResetMemory() { values = new Dictionary<string, object>(); }

		public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static string GetString(string key) { return GetString(key, string.Empty); }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value ?? string.Empty; }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void DeleteAll() { Values.Clear(); }

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in Values)
			{
				string kind = pair.Value is int ? "i" : "s";
				lines.Add(kind + "\t" + Uri.EscapeDataString(pair.Key) + "\t" + Uri.EscapeDataString(pair.Value.ToString()));
			}
			File.WriteAllLines(FileName, lines);
		}
	}

	public enum RuntimePlatform { LinuxPlayer, Android }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	/// <summary>
	/// Has no isDone, progress or allowSceneActivation, unlike Unity's AsyncOperation, so a caller
	/// cannot poll a load.
	/// </summary>
	public class AsyncOperation : YieldInstruction
	{
	}

	public static class Application
	{
		public static string productName = "Karate";
		public static string loadedLevelName = "MainMenuScene";
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static NetworkReachability internetReachability = NetworkReachability.NotReachable;

		public static void OpenURL(string url)
		{
			// Only prints and records the URL; Unity passes it to the system to open.
			Console.WriteLine("OpenURL: " + url);
			StandIn.OpenedUrls.Add(url);
		}
		/// <summary>
		/// Only prints; Unity's Quit closes the player.
		/// </summary>
		public static void Quit() { Console.WriteLine("Application.Quit"); }
		public static AsyncOperation LoadLevelAsync(string name) { return SceneManager.LoadSceneAsync(name); }

		internal static void Reset()
		{
			loadedLevelName = "MainMenuScene";
			platform = RuntimePlatform.LinuxPlayer;
			internetReachability = NetworkReachability.NotReachable;
		}
	}

	public enum KeyCode { Escape, LeftShift, RightShift, LeftControl, RightControl, Q, E }

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static Vector3 mousePosition { get; set; }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		/// <summary>
		/// An unknown axis reads 0 here, where Unity throws for an axis not set up in its Input
		/// Manager.
		/// </summary>
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }

		/// <summary>Stand-in only: the host or a test presses (down for this frame) or releases a key.</summary>
		public static void SetKey(KeyCode key, bool pressed)
		{
			if (pressed) { held.Add(key); down.Add(key); } else held.Remove(key);
		}
		/// <summary>Stand-in only: the host or a test sets an axis.</summary>
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

		internal static void EndFrame() { down.Clear(); }
		internal static void Reset() { held.Clear(); down.Clear(); axes.Clear(); mousePosition = Vector3.zero; }
	}

	public static class Screen
	{
		/// <summary>
		/// These sizes are fixed here; Unity reports the actual screen or window size.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}

	public enum CursorLockMode { None, Locked }

	public static class Cursor
	{
		public static CursorLockMode lockState;
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>A load keeps the DontDestroyOnLoad objects, destroys the rest at the end of the frame and runs the host's loader for that scene.</summary>
	public static class SceneManager
	{
		public static AsyncOperation LoadSceneAsync(string sceneName) { Engine.RequestScene(sceneName); return new AsyncOperation(); }
	}
}

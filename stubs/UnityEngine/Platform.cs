// Stand-in for Unity's time, input, PlayerPrefs, Application and Debug (UnityEngine). Input is set
// by the host for one frame; PlayerPrefs are kept in a text file; OpenURL and Debug print.
// Written from the calls of the game, the host and the tests, not from Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime, unscaledDeltaTime, time;
		public static int frameCount;

		internal static void Advance()
		{
			frameCount++;
			unscaledDeltaTime = 1 / 60f;
			deltaTime = unscaledDeltaTime * timeScale;
			time += deltaTime;
		}
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseDown, mouseHeld, mouseUp;
		public static KeyCode keyDown;

		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static bool GetKeyDown(KeyCode key) { return key == keyDown; }
	}

	public static class PlayerPrefs
	{
		static string path = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs;

		// Setting the path reads the prefs from that file afresh.
		public static string Path { get { return path; } set { path = value; prefs = null; } }

		static Dictionary<string, string> Prefs
		{
			get
			{
				if (prefs == null)
				{
					prefs = new Dictionary<string, string>();
					if (File.Exists(path))
						foreach (string line in File.ReadAllLines(path))
							prefs[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
				}
				return prefs;
			}
		}

		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue = 0) { return HasKey(key) ? int.Parse(Prefs[key]) : defaultValue; }
		public static void SetInt(string key, int value) { Prefs[key] = value.ToString(); }
		public static string GetString(string key, string defaultValue = "") { return HasKey(key) ? Prefs[key] : defaultValue; }
		public static void SetString(string key, string value) { Prefs[key] = value; }
		public static void Save() { File.WriteAllLines(path, Prefs.Select(p => p.Key + "=" + p.Value)); }
	}

	public enum RuntimePlatform { Android, IPhonePlayer, WP8Player }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string bundleIdentifier = "";
		// Set once OnApplicationQuit has run; the host then ends the run.
		public static bool isQuitting;

		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

		public static void Quit()
		{
			if (isQuitting) return;
			Engine.Broadcast("OnApplicationQuit");
			isQuitting = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine(message); }
	}
}

// Stand-in for the Unity engine (not Unity itself): the application, time, the input device, the screen, saved prefs and the log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor, WindowsEditor, IPhonePlayer, Android }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese,
		Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian,
		Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish,
		Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
	}

	public sealed class Application
	{
		static int loadedLevelValue;
		static string loadedLevelNameValue = "";

		public static RuntimePlatform platform { get { return Device.platform; } }
		public static SystemLanguage systemLanguage { get { return Device.systemLanguage; } }
		public static NetworkReachability internetReachability { get { return Device.internetReachability; } }
		public static int targetFrameRate { get; set; }

		public static int loadedLevel { get { return loadedLevelValue; } }
		public static string loadedLevelName { get { return loadedLevelNameValue; } }

		public static void LoadLevel(int index) { Scene.levelToLoad = index; Device.levelsAsked.Add(LevelName(index)); }
		public static void LoadLevel(string name) { Scene.levelToLoad = name; Device.levelsAsked.Add(name); }
		public static AsyncOperation LoadLevelAsync(int index) { LoadLevel(index); return Scene.levelOperation = new AsyncOperation(); }
		public static AsyncOperation LoadLevelAsync(string name) { LoadLevel(name); return Scene.levelOperation = new AsyncOperation(); }

		/// <summary>
		/// Only records the URL in Device.openedUrls and opens nothing, unlike Unity, which hands
		/// it to the device's browser.
		/// </summary>
		public static void OpenURL(string url) { Device.openedUrls.Add(url); }
		/// <summary>
		/// Only raises Device.quitAsked; Unity shuts the player down.
		/// </summary>
		public static void Quit() { Device.quitAsked = true; }

		// A level asked for by index is named by the build's list of levels where the host gave one.
		static string LevelName(int index) { return index < Device.levelNames.Count ? Device.levelNames[index] : index.ToString(); }

		internal static void SetLoadedLevel(object level)
		{
			if (level is int)
			{
				loadedLevelValue = (int)level;
				loadedLevelNameValue = LevelName(loadedLevelValue);
			}
			else
			{
				loadedLevelNameValue = (string)level;
				loadedLevelValue = Device.levelNames.IndexOf(loadedLevelNameValue);
			}
		}
	}

	public sealed class Time
	{
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float timeSinceLevelLoad { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static float maximumDeltaTime = 0.3333333f;

		internal static void Advance(float dt)
		{
			frameCount++;
			// realtimeSinceStartup grows by the simulated step the host passes in, not by
			// wall-clock time as in Unity, so the same steps always give the same reading.
			realtimeSinceStartup += dt;
			deltaTime = Math.Min(dt, maximumDeltaTime) * timeScale;
			time += deltaTime;
			timeSinceLevelLoad += deltaTime;
		}

		internal static void LevelLoaded() { timeSinceLevelLoad = 0; }

		internal static void Reset()
		{
			deltaTime = time = timeSinceLevelLoad = realtimeSinceStartup = 0;
			frameCount = 0;
			timeScale = 1f;
			fixedDeltaTime = 0.02f;
			maximumDeltaTime = 0.3333333f;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
		public Touch(int fingerId, Vector2 position, TouchPhase phase) { this.fingerId = fingerId; this.position = position; this.phase = phase; deltaPosition = new Vector2(0, 0); }
	}

	public enum KeyCode { None = 0, Space = 32, Escape = 27, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Menu = 319 }

	public sealed class Input
	{
		public static int touchCount { get { return Device.touches.Count; } }
		public static Touch GetTouch(int index) { return Device.touches[index]; }
		public static Vector3 mousePosition { get { return Device.mousePosition; } }
		public static Vector3 acceleration { get { return Device.acceleration; } }
		/// <summary>
		/// Always false in this stub; Unity reports whether the device has a gyroscope.
		/// </summary>
		public static bool isGyroAvailable { get { return false; } }
		public static bool anyKeyDown { get { return Device.keysDown.Count > 0 || Device.buttonsDown.Count > 0 || Device.mouseDown.Count > 0; } }

		public static bool GetMouseButton(int button) { return Device.mouseHeld.Contains(button); }
		public static bool GetMouseButtonDown(int button) { return Device.mouseDown.Contains(button); }
		public static bool GetMouseButtonUp(int button) { return Device.mouseUp.Contains(button); }
		public static bool GetKeyDown(KeyCode key) { return Device.keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return Device.keysUp.Contains(key); }
		public static bool GetButton(string name) { return Device.buttonsHeld.Contains(name); }
		public static bool GetButtonDown(string name) { return Device.buttonsDown.Contains(name); }
		/// <summary>
		/// An axis the host never set reads 0 here; Unity throws for an axis name that is missing
		/// from the input settings.
		/// </summary>
		public static float GetAxis(string name) { float v; return Device.axes.TryGetValue(name, out v) ? v : 0f; }

		// What was pressed or touched lasts one frame; what is held lasts until the host lets go.
		internal static void EndFrame()
		{
			Device.touches.Clear();
			Device.keysDown.Clear();
			Device.keysUp.Clear();
			Device.buttonsDown.Clear();
			Device.mouseDown.Clear();
			Device.mouseUp.Clear();
		}
	}

	public sealed class Screen
	{
		public static int width { get { return Device.screenWidth; } }
		public static int height { get { return Device.screenHeight; } }
		public static int sleepTimeout { get; set; }
	}

	public sealed class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;

		static Dictionary<string, string> Store()
		{
			if (values != null && loadedFrom == Device.prefsFile) return values;
			values = new Dictionary<string, string>();
			loadedFrom = Device.prefsFile;
			if (File.Exists(loadedFrom))
				foreach (string line in File.ReadAllLines(loadedFrom))
				{
					int tab = line.IndexOf('\t');
					if (tab > 0) values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
				}
			return values;
		}

		static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in values) lines.Add(Escape(kv.Key) + "\t" + Escape(kv.Value));
			string dir = Path.GetDirectoryName(Path.GetFullPath(loadedFrom));
			Directory.CreateDirectory(dir);
			File.WriteAllLines(loadedFrom, lines);
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
		static string Unescape(string s) { return s.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\"); }

		/// <summary>
		/// Every Set rewrites the whole prefs file at once, while Unity keeps changes in memory
		/// until PlayerPrefs.Save or a clean quit.
		/// </summary>
		static void Set(string key, string value) { Store()[key] = value; Save(); }

		public static bool HasKey(string key) { return Store().ContainsKey(key); }
		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			string s;
			int v;
			return Store().TryGetValue(key, out s) && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
		}
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue)
		{
			string s;
			float v;
			return Store().TryGetValue(key, out s) && float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
		}
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { string s; return Store().TryGetValue(key, out s) ? s : defaultValue; }
		public static void DeleteAll() { Store().Clear(); Save(); }
	}

	public sealed class Debug
	{
		public static void Log(object message) { Device.log.Add(message == null ? "Null" : message.ToString()); }
		/// <summary>
		/// The context object is dropped; Unity uses it to point out that object in the editor.
		/// </summary>
		public static void Log(object message, Object context) { Log(message); }
		public static void LogError(object message) { Device.errors.Add(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogException(Exception e) { LogError(e.ToString()); }
		public static void LogException(Exception e, Object context) { LogError(e.ToString()); }
	}
}

// Stand-in for the Unity engine (not Unity itself): the host side that drives it. A host (the start, a test)
// runs frames, feeds the device, and reads what the game asked of the engine. Unity itself has no such class.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	// The device the game runs on: what the host sets, and what the game asked of it.
	public static class Device
	{
		public static int screenWidth = 960;
		public static int screenHeight = 640;
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static Vector3 acceleration;
		public static Vector3 mousePosition;
		// The file PlayerPrefs are kept in.
		public static string prefsFile = Path.Combine(Path.GetTempPath(), "unity-playerprefs.txt");
		// The local folder that stands in for the content server (WWW); none: downloads fail.
		public static string contentFolder;
		// The build's list of levels, naming a level asked for by index.
		public static List<string> levelNames = new List<string>();

		internal static readonly List<Touch> touches = new List<Touch>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		public static readonly HashSet<string> buttonsHeld = new HashSet<string>();
		internal static readonly HashSet<string> buttonsDown = new HashSet<string>();
		internal static readonly HashSet<int> mouseHeld = new HashSet<int>();
		internal static readonly HashSet<int> mouseDown = new HashSet<int>();
		internal static readonly HashSet<int> mouseUp = new HashSet<int>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		// What the game asked for.
		public static readonly List<string> levelsAsked = new List<string>();
		public static readonly List<string> openedUrls = new List<string>();
		public static readonly List<string> moviesPlayed = new List<string>();
		public static int vibrations;
		public static bool quitAsked;
		public static readonly List<string> log = new List<string>();
		public static readonly List<string> errors = new List<string>();

		public static void Touch(TouchPhase phase, Vector2 position) { Touch(0, phase, position); }
		public static void Touch(int fingerId, TouchPhase phase, Vector2 position) { touches.Add(new Touch(fingerId, position, phase)); }
		public static void KeyDown(KeyCode key) { keysDown.Add(key); }
		public static void KeyUp(KeyCode key) { keysUp.Add(key); }
		public static void ButtonDown(string name) { buttonsDown.Add(name); buttonsHeld.Add(name); }
		public static void MouseDown(int button, Vector3 position) { mousePosition = position; mouseDown.Add(button); mouseHeld.Add(button); }
		public static void MouseUp(int button, Vector3 position) { mousePosition = position; mouseUp.Add(button); mouseHeld.Remove(button); }

		internal static void Reset()
		{
			screenWidth = 960;
			screenHeight = 640;
			platform = RuntimePlatform.Android;
			systemLanguage = SystemLanguage.English;
			internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			acceleration = mousePosition = Vector3.zero;
			contentFolder = null;
			levelNames.Clear();
			touches.Clear(); keysDown.Clear(); keysUp.Clear(); buttonsHeld.Clear(); buttonsDown.Clear();
			mouseHeld.Clear(); mouseDown.Clear(); mouseUp.Clear(); axes.Clear();
			levelsAsked.Clear(); openedUrls.Clear(); moviesPlayed.Clear(); log.Clear(); errors.Clear();
			vibrations = 0;
			quitAsked = false;
		}
	}

	// Runs the engine: frames, a fresh start, and the assets a scene's scripts load by name.
	public static class Host
	{
		public const float FrameTime = 1f / 60f;

		// A fresh start of the engine: no objects, time at zero, the device as new. PlayerPrefs stay in their file.
		public static void Start()
		{
			Scene.Clear();
			Time.Reset();
			Device.Reset();
			Resources.Clear();
			AudioListener.pause = false;
			AudioListener.volume = 1f;
			Caching.Clear();
		}

		public static void Frame() { Scene.Frame(FrameTime); }
		public static void Frame(float dt) { Scene.Frame(dt); }
		public static void Frames(int count) { for (int i = 0; i < count; i++) Frame(); }
		public static void Run(float seconds) { for (float t = 0; t < seconds; t += FrameTime) Frame(); }

		// A finger down at a point for one frame, then lifted the next.
		public static void Tap(Vector2 position)
		{
			Device.Touch(TouchPhase.Began, position);
			Device.mousePosition = position;
			Device.mouseDown.Add(0); Device.mouseHeld.Add(0);
			Frame();
			Device.Touch(TouchPhase.Ended, position);
			Device.mouseUp.Add(0); Device.mouseHeld.Remove(0);
			Frame();
		}

		// A finger moved from one point to another over a few frames.
		public static void Swipe(Vector2 from, Vector2 to)
		{
			Device.Touch(TouchPhase.Began, from);
			Frame();
			for (int i = 1; i <= 4; i++)
			{
				Vector2 p = new Vector2(from.x + (to.x - from.x) * i / 4f, from.y + (to.y - from.y) * i / 4f);
				Device.touches.Add(new Touch(0, p, i < 4 ? TouchPhase.Moved : TouchPhase.Ended) { deltaPosition = new Vector2((to.x - from.x) / 4f, (to.y - from.y) / 4f) });
				Frame();
			}
		}

		// The screen point at which a camera sees a world position.
		public static Vector2 ScreenPoint(Camera camera, Vector3 world) { return camera.WorldToScreenPoint(world); }

		// Registers an object as an asset under Resources (a prefab): out of the scene, loaded by name.
		public static GameObject Prefab(string name, GameObject go)
		{
			MarkAsset(go);
			Resources.Add(name, go);
			return go;
		}

		static void MarkAsset(GameObject go)
		{
			go.isAsset = true;
			foreach (Transform child in go.transform.children) MarkAsset(child.gameObject);
		}
	}
}

// Test helpers: a fresh start of the engine stand-in for each test, with its own PlayerPrefs file, and
// the small pieces of scene that a test places as a scene would hold them.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Stage : IDisposable
{
	/// <summary>
	/// Each test instance gets its own prefs file, so no test reads another's saves. Dispose
	/// deletes the file.
	/// </summary>
	readonly string prefs = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N") + ".txt");

	protected Stage()
	{
		Host.Start();
		Device.prefsFile = prefs;
		BillingService.Reset();
		GameGlobal.Instance = null;	// the game's own singleton, made anew at each start of the game
	}

	public void Dispose()
	{
		if (File.Exists(prefs)) File.Delete(prefs);
	}

	// A fresh start of the engine that keeps the saved PlayerPrefs, as a new run of the game would.
	protected static void Restart()
	{
		// The file is kept across Host.Start and set back afterwards, so the new start reads the
		// same saves.
		string file = Device.prefsFile;
		Host.Start();
		Device.prefsFile = file;
		GameGlobal.Instance = null;
	}

	protected static GameObject Place(string name, string tag = null, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (tag != null) go.tag = tag;
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	protected static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

	// A GUITexture button placed at a viewport point, and the screen point at its centre.
	protected static GUITexture Button(GameObject go, float x, float y)
	{
		go.transform.position = new Vector3(x, y, 0);
		GUITexture t = go.AddComponent<GUITexture>();
		// The inset makes a 100 x 50 pixel button centred on the viewport point.
		t.pixelInset = new Rect(-50, -25, 100, 50);
		return t;
	}

	protected static Vector2 ScreenAt(float x, float y) { return new Vector2(Screen.width * x, Screen.height * y); }
}

// The start: Unity would open scene 0, whose button carries firstSceneInutilManager. This places what scene 0 holds,
// runs its frames on the engine stand-in, taps the button as a player would, and prints the level the game asks for.
using System;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		Host.Start();

		GameObject loading = new GameObject("Loading");
		loading.transform.position = new Vector3(0.5f, 0.5f, 0);
		GameObject button = new GameObject("simpleButton");
		button.transform.position = new Vector3(0.5f, 0.3f, 1);
		GUITexture texture = button.AddComponent<GUITexture>();
		texture.pixelInset = new Rect(-100, -40, 200, 80);
		firstSceneInutilManager manager = button.AddComponent<firstSceneInutilManager>();
		manager.simpleButton = texture;

		Host.Run(1f);
		Console.WriteLine("Scene 0 is up; levels asked so far: " + Device.levelsAsked.Count);
		Vector2 tap = new Vector2(Screen.width * 0.5f, Screen.height * 0.3f);
		Console.WriteLine("Tapping the button at " + tap);
		Host.Tap(tap);
		foreach (string level in Device.levelsAsked) Console.WriteLine("The game asked for level " + level);
		Console.WriteLine("Loaded level: " + Application.loadedLevel);
		foreach (string error in Device.errors) Console.Error.WriteLine(error);
		return Device.levelsAsked.Count == 1 ? 0 : 1;
	}
}

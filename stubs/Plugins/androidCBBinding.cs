// Stand-in for the Chartboost Android binding (an outside ad plug-in, not the ad service): it records what the game
// asked of it, and hands an interstitial's dismissal back to the game's script as the SDK's native side would.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class androidCBBinding
{
	public static bool initialized;
	public static int cached;
	public static readonly List<string> shown = new List<string>();

	public static void init() { initialized = true; }

	public static void cacheInterstitial() { cached++; }

	// No ad network is here: the interstitial is "shown" and at once dismissed by the player.
	public static void showInterstitial()
	{
		shown.Add("Default");
		foreach (Object o in Object.FindObjectsOfType(typeof(MonoBehaviour)))
		{
			MethodInfo m = o.GetType().GetMethod("dismissInterstitial", new[] { typeof(string) });
			if (m != null) m.Invoke(o, new object[] { "Default" });
		}
	}
}

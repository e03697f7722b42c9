// Stand-in for the Android billing bridge AndroidMM (an outside plug-in): splits the billing result the native
// side sends ("product,status,order"), forgets a delivered order, and quits the app.
using System.Collections.Generic;
using UnityEngine;

public class AndroidMM
{
	public static float fHP;
	public static readonly List<string> openOrders = new List<string>();

	public static string[] StringSplit(string result) { return result.Split(','); }

	public static void DelOrder(string order) { openOrders.Remove(order); }

	public static void ExitApp() { Application.Quit(); }
}

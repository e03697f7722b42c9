// Stand-in for the native side's UnitySendMessage (part of the outside plug-ins): calls a method by name, with
// one string, on the scripts in the scene that have it.
using System.Reflection;
using UnityEngine;

public static class NativeBridge
{
	public static void Send(string method, string value)
	{
		foreach (Object o in Object.FindObjectsOfType(typeof(MonoBehaviour)))
		{
			MethodInfo m = o.GetType().GetMethod(method, new[] { typeof(string) });
			if (m != null) m.Invoke(o, new object[] { value });
		}
	}
}

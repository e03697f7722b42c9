/*
 * Static helpers that deactivate objects, with their children, instead of destroying them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ZallaNia : MonoBehaviour
{
	public ZallaNia() {}
	/// <summary>
	/// Like other IEnumerators, these do nothing until run with StartCoroutine. A delay of zero or
	/// less deactivates in the first step without waiting.
	/// </summary>
	public static IEnumerator destroyFromChildAfterSeconds(Transform childTranform, float seconds)
	{
		if (!(seconds <= 0)) yield return new WaitForSeconds(seconds);
		// It is the parent of the given transform that is deactivated, not the child itself.
		childTranform.parent.gameObject.SetActiveRecursively(false);
	}

	public static IEnumerator destroyAfterSeconds(Transform _tranform, float seconds)
	{
		if (!(seconds <= 0)) yield return new WaitForSeconds(seconds);
		_tranform.gameObject.SetActiveRecursively(false);
	}

	public static void disableGameObjectAndChild(Transform _transform) => _transform.gameObject.SetActiveRecursively(false);
	public virtual void Main() {}
}

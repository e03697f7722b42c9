/*
 * Polls touches every frame until a touch begins inside simpleButton. Then it pushes the "Loading"
 * object to depth 20, starts an asynchronous load of scene index 1 and ends.
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class firstSceneInutilManager : MonoBehaviour
{
	public GUITexture simpleButton;

	public virtual void Start()
	{
		StartCoroutine_Auto(_Update());
	}

	public virtual IEnumerator _Update()
	{
		// Each pass checks all current touches and then waits one frame.
		for (; ; )
		{
			int count = Input.touchCount;
			int i = 0;
			while (i < count)
			{
				Touch touch = Input.GetTouch(i);
				if (touch.phase == TouchPhase.Began && simpleButton.HitTest(touch.position))
				{
					int loadingDepth = 20;
					Vector3 position = GameObject.Find("Loading").transform.position;
					position.z = loadingDepth;
					GameObject.Find("Loading").transform.position = position;
					Application.LoadLevelAsync(1);
					// Stops polling, so further taps cannot start a second load.
					yield break;
				}
				i++;
			}
			yield return null;
		}
	}
}

/*
 * Works like menuNotWifi, but for the main screen: when enabled, it plays "principalPOP", sets the
 * Principalmanager focus to 10 and polls touches on cam2d. A touch that begins on noCollider waits
 * four frames, resets the focus to 0, clears the flag and deactivates the object. OnDisable resets
 * the focus and flag as well.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class menuNotWifiPrin : MonoBehaviour
{
	public Collider noCollider;

	public Camera cam2d;

	private scoreGlobalUNL globalScoreUNL;

	public bool isTransction;

	public Principalmanager mFocus;

	public virtual void Start()
	{
		GameObject gameObject = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if ((bool)gameObject)
		{
			globalScoreUNL = (scoreGlobalUNL)gameObject.GetComponent(typeof(scoreGlobalUNL));
		}
	}

	/// <summary>
	/// Dividing by timeScale keeps the clip at real-time speed; for example, a timeScale of 0.25
	/// gives speed 4.
	/// </summary>
	public virtual void reSpeed()
	{
		((Animation)GetComponent(typeof(Animation)))["principalPOP"].speed = 1 / Time.timeScale;
		((Animation)GetComponent(typeof(Animation))).Play("principalPOP");
	}

	public virtual IEnumerator mUpdate()
	{
		bool loop = true;
		while (loop)
		{
			// Input is not checked while the 2D camera is off.
			while (!cam2d.enabled)
			{
				yield return null;
			}
			int i = 0;
			while (i < Input.touchCount)
			{
				Touch touch = Input.GetTouch(i);
				if (touch.phase == TouchPhase.Began)
				{
					Ray ray = cam2d.ScreenPointToRay(Input.GetTouch(i).position);
					RaycastHit hit = default(RaycastHit);
					// Only a hit on noCollider, within 1000 units, closes the popup.
					if (noCollider.Raycast(ray, out hit, 1000f))
					{
						yield return null;
						yield return null;
						yield return null;
						yield return null;
						mFocus.focus = 0;
						isTransction = false;
						// This deactivation also ends the coroutine and runs OnDisable.
						gameObject.SetActiveRecursively(false);
					}
				}
				i++;
			}
			yield return null;
		}
	}

	public virtual void failInfo()
	{
		reSpeed();
		// While isTransction is true, a new enable only replays the animation and does not start
		// another coroutine.
		bool flag = isTransction;
		if (!flag)
		{
			mFocus.focus = 10;
			isTransction = true;
			StartCoroutine(mUpdate());
		}
	}

	public virtual void OnEnable()
	{
		failInfo();
	}

	public virtual void OnDisable()
	{
		mFocus.focus = 0;
		isTransction = false;
	}

	public virtual void Main()
	{
	}
}

/*
 * Plays the intro clip galeria1, then crossfades into a looping idle clip, choosing between two
 * idles at random each time the object is re-enabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class eudesAnim : MonoBehaviour
{
	public Animation mAnim;

	private bool isStarted;

	public eudesAnim()
	{
	}

	public virtual IEnumerator Start()
	{
		mAnim.wrapMode = WrapMode.Loop;
		// galeria1 clamps on its last frame so its normalizedTime stops at 1 instead of wrapping.
		// The first run waits for 0.9 and fades into galeria2.
		mAnim["galeria1"].wrapMode = WrapMode.ClampForever;
		mAnim["galeria3"].wrapMode = WrapMode.Loop;
		mAnim["galeria2"].wrapMode = WrapMode.Loop;
		mAnim.Play("galeria1");
		isStarted = true;
		while (mAnim["galeria1"].normalizedTime < 0.9f)
		{
			yield return null;
		}
		mAnim.CrossFade("galeria2", 0.1f);
	}

	public virtual void OnEnable()
	{
		// isStarted blocks the OnEnable that Unity runs before Start.
		if (!isStarted)
		{
			return;
		}
		// Random.value at or below 0.5 picks play2 (galeria3); above it picks play1 (galeria2).
		if (!(UnityEngine.Random.value <= 0.5f))
		{
			StartCoroutine(play1());
		}
		else
		{
			StartCoroutine(play2());
		}
	}

	public virtual IEnumerator play1()
	{
		mAnim.Play("galeria1");
		while (mAnim["galeria1"].normalizedTime < 0.8f)
		{
			yield return null;
		}
		mAnim.CrossFade("galeria2", 0.2f);
	}

	public virtual IEnumerator play2()
	{
		mAnim.Play("galeria1");
		while (mAnim["galeria1"].normalizedTime < 0.8f)
		{
			yield return null;
		}
		mAnim.CrossFade("galeria3", 0.2f);
	}

	public virtual void Main()
	{
	}
}

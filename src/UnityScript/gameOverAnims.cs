/*
 * Each time the object is enabled, it plays gameOverN on its own Animation, waits until no clip is
 * playing, then plays gameOverL.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class gameOverAnims : MonoBehaviour
{
	private Animation mAnimation;

	public gameOverAnims()
	{
	}

	public virtual void OnEnable()
	{
		StartCoroutine(mPlay());
	}

	public virtual IEnumerator mPlay()
	{
		mAnimation = (Animation)((Animation)gameObject.GetComponent(typeof(Animation)));
		mAnimation.Play("gameOverN");
		while (mAnimation.isPlaying)
		{
			yield return null;
		}
		mAnimation.Play("gameOverL");
	}

	public virtual void Main()
	{
	}
}

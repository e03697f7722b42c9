/*
 * Clears mision on Awake, then prints "null" or "not null" every frame, depending on whether
 * mision has since been assigned.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class borrarme : MonoBehaviour
{
	public genericMision mision;

	public virtual void Awake()
	{
		mision = null;
	}

	public virtual void Update()
	{
		if (RuntimeServices.EqualityOperator(mision, null))
		{
			print("null");
		}
		else
		{
			print("not null");
		}
	}
}

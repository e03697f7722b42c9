/*
 * Plays the assigned AudioSource each time playMe is called.
 */
using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class EscaleraSound : MonoBehaviour
{
	public virtual void playMe()
	{
		soundMe.Play();
	}

	public virtual void Main()
	{
	}

	public AudioSource soundMe;
}

/*
 * A serializable MonoBehaviour whose single method, Main, has an empty body.
 */
using UnityEngine;
using System;

[System.Serializable]
public class RandomLevelCarga : MonoBehaviour	
{
	public virtual  void  Main ()
	{
	}
}

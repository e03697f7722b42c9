/*
 * Hides this object's renderer as soon as the component starts.
 */
using System;
using UnityEngine;

[Serializable]
public class Exclamation : MonoBehaviour
{
	public virtual void Start()
	{
		renderer.enabled = false;
	}

	public virtual void Main()
	{
	}
}

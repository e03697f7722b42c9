/*
 * Behaviour with only an empty Main method.
 */
using System;
using UnityEngine;

[Serializable]
public class PlaceholderBehaviour : MonoBehaviour
{
	public virtual void Main()
	{
	}
}

/*
 * Moves the object backward along its own forward axis at 10 units per second.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class moveTrack : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		transform.position = transform.position + transform.forward * -1 * 10 * Time.deltaTime;
	}
}

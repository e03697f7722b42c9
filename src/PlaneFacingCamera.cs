/*
 * Turns this object to face back toward the main camera every 0.2 seconds while mUpdate runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PlaneFacingCamera : MonoBehaviour
{
	private Camera cam;

	private bool loop;

	public PlaneFacingCamera() {}
	public virtual void Start() => cam = Camera.mainCamera;

	public virtual IEnumerator mUpdate()
	{
		// The loop flag stops a second call from starting a second loop, and OnBecameInvisible
		// clears it to end the loop after its current wait.
		if (loop) yield break;
		loop = true;
		while (loop)
		{
			transform.forward = cam.transform.forward * -1;
			yield return new WaitForSeconds(0.2f);
		}
	}

	public virtual void OnBecameVisible() {}
	public virtual void OnBecameInvisible() => loop = false;
	public virtual void Main() {}
}

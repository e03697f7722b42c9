/*
 * Moves lista upward every frame at 30 world units per second, whatever the frame rate.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class moveLista : MonoBehaviour
{
	public GameObject lista;

	public virtual void Update()
	{
		// Example: at 60 fps the deltaTime is about 0.0167, which moves lista about 0.5 units per
		// frame.
		float newY = lista.transform.position.y + 30 * Time.deltaTime;
		Vector3 position = lista.transform.position;
		position.y = newY;
		lista.transform.position = position;
	}
}

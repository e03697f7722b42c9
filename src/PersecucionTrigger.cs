/*
 * Drives the child Coche3 backwards along its own forward axis once an object on layer 8 enters
 * the trigger. It speeds up, cruises and then brakes to a stop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PersecucionTrigger : MonoBehaviour
{
	private FoxfRunner foxRunner;

	private Transform coche;

	public float speed;

	private float currentSpeed;

	public PersecucionTrigger()
	{
		speed = 25;
		currentSpeed = 1;
	}
	public virtual void Start()
	{
		foxRunner = (FoxfRunner) GameObject.FindWithTag("FoxTag").GetComponent(typeof(FoxfRunner));
		coche = transform.Find("Coche3");
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		// Each entry starts another coroutine, and all of them share currentSpeed.
		if (other.gameObject.layer == 8) StartCoroutine(_Update());
	}

	public virtual IEnumerator _Update()
	{
		bool loop = true;
		float elapsed = 0;
		while (loop)
		{
			// Speed grows by 14 per second from 1, so it reaches 25 after about 1.7 seconds and
			// may end slightly above it; after that the car moves at speed until 10 seconds have
			// passed.
			if (!(currentSpeed >= speed))
			{
				coche.position = coche.position + coche.forward * -1 * Time.deltaTime * currentSpeed;
				currentSpeed += 14 * Time.deltaTime;
			}
			else coche.position = coche.position + coche.forward * -1 * Time.deltaTime * speed;
			elapsed += Time.deltaTime;
			if (!(elapsed <= 10)) loop = false;
			yield return null;
		}
		loop = true;
		while (loop)
		{
			// Braking starts from the speed reached and loses 14 per second, so from about 25 the
			// car stops after about 1.8 seconds.
			coche.position = coche.position + coche.forward * -1 * Time.deltaTime * currentSpeed;
			currentSpeed -= 14 * Time.deltaTime;
			if (!(currentSpeed > 0)) loop = false;
			yield return null;
		}
	}
	public virtual void Main() {}
}

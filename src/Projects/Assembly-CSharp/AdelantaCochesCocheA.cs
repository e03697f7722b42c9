/*
 * Moves its object backwards along its own forward axis and hands its transform and 6 to the
 * ZallaNia.destroyAfterSeconds coroutine.
 */
using System;

[System.Serializable]
public class AdelantaCochesCocheA : UnityEngine.MonoBehaviour
{
	public float speed;
	
	public AdelantaCochesCocheA()
	{
		speed = 30;
	}

	public virtual void Start()
	{
		StartCoroutine(ZallaNia.destroyAfterSeconds(((UnityEngine.Component)this).transform, 6));
	}

	/// <summary>
	/// Scaling by deltaTime makes the motion frame-rate independent. The negated speed sends it
	/// opposite to forward, 30 units per second by default.
	/// </summary>
	public virtual void Update()
	{
		((UnityEngine.Component)this).transform.position = ((UnityEngine.Component)this).transform.position + (((UnityEngine.Component)this).transform.forward * UnityEngine.Time.deltaTime * -speed);
	}
}

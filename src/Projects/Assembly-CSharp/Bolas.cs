/*
 * Keeps four child spheres hidden until StartCaer activates them. From then on, every physics step
 * sets each sphere's speed to a fixed length while keeping its direction.
 */
using System;

[System.Serializable]
public class Bolas : UnityEngine.MonoBehaviour
{
	private UnityEngine.Transform bola01;
	
	private UnityEngine.Transform bola02;
	
	private UnityEngine.Transform bola03;
	
	private UnityEngine.Transform bola04;

	/// <summary>
	/// Set by StartCaer; FixedUpdate does nothing until it is true.
	/// </summary>
	public bool startBolas;

	public virtual void Start()
	{
		// Needs children named Sphere01 to Sphere04; deactivating them also keeps their physics
		// from running before StartCaer.
		bola01 = ((UnityEngine.Component)this).transform.Find("Sphere01");
		((UnityEngine.Component)bola01).gameObject.active = false;
		bola02 = ((UnityEngine.Component)this).transform.Find("Sphere02");
		((UnityEngine.Component)bola02).gameObject.active = false;
		bola03 = ((UnityEngine.Component)this).transform.Find("Sphere03");
		((UnityEngine.Component)bola03).gameObject.active = false;
		bola04 = ((UnityEngine.Component)this).transform.Find("Sphere04");
		((UnityEngine.Component)bola04).gameObject.active = false;
	}

	/// <summary>
	/// Activates the four spheres before raising startBolas, so FixedUpdate only touches active
	/// bodies.
	/// </summary>
	public virtual void StartCaer()
	{
		((UnityEngine.Component)bola01).gameObject.active = true;
		((UnityEngine.Component)bola02).gameObject.active = true;
		((UnityEngine.Component)bola03).gameObject.active = true;
		((UnityEngine.Component)bola04).gameObject.active = true;
		startBolas = true;
	}

	public virtual void FixedUpdate()
	{
		bool yes = true;
		if (startBolas == yes)
		{
			// Speed becomes 300 times the physics step, about 6 units per second at Unity's
			// default 0.02 s step. A sphere at rest normalizes to zero and so stays still.
			UnityEngine.Vector3 direction1 = ((UnityEngine.Component)bola01).rigidbody.velocity;
			direction1.Normalize();
			((UnityEngine.Component)bola01).rigidbody.velocity = direction1 * 300 * UnityEngine.Time.deltaTime;
			UnityEngine.Vector3 direction2 = ((UnityEngine.Component)bola02).rigidbody.velocity;
			direction2.Normalize();
			((UnityEngine.Component)bola02).rigidbody.velocity = direction2 * 300 * UnityEngine.Time.deltaTime;
			UnityEngine.Vector3 direction3 = ((UnityEngine.Component)bola03).rigidbody.velocity;
			direction3.Normalize();
			((UnityEngine.Component)bola03).rigidbody.velocity = direction3 * 300 * UnityEngine.Time.deltaTime;
			UnityEngine.Vector3 direction4 = ((UnityEngine.Component)bola04).rigidbody.velocity;
			direction4.Normalize();
			((UnityEngine.Component)bola04).rigidbody.velocity = direction4 * 300 * UnityEngine.Time.deltaTime;
		}
	}
}

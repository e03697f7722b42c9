/*
 * Sets up a pendulum whose ball hangs fixed until enablePendulo releases it under gravity. At
 * Start it turns off collisions for layer 11 and puts the rigidbodies of the layer-11 children to
 * sleep.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PenduloChoque : MonoBehaviour
{
	private Rigidbody bola;

	public PenduloChoque() {}
	public virtual void Start()
	{
		// Layer 11 stops colliding with layers 12 and 0 and with itself; each pair is set in both
		// argument orders.
		Physics.IgnoreLayerCollision(12, 11, true);
		Physics.IgnoreLayerCollision(11, 12, true);
		Physics.IgnoreLayerCollision(11, 0, true);
		Physics.IgnoreLayerCollision(0, 11, true);
		Physics.IgnoreLayerCollision(11, 11, true);
		bola = transform.Find("Bola").rigidbody;
		bola.isKinematic = true;
		// Random.value lies between 0 and 1, so the mass falls between 1 and 101.
		bola.mass = (UnityEngine.Random.value + 0.01f) * 100;
		Transform punto;
		var children = UnityRuntimeServices.GetEnumerator(transform);
		while (children.MoveNext())
		{
			var item = children.Current;
			if (!(item is Transform)) item = RuntimeServices.Coerce(item, typeof(Transform));
			punto = (Transform) item;
			if (punto.gameObject.layer == 11)
			{
				punto.rigidbody.Sleep();
				UnityRuntimeServices.Update(children, punto);
			}
		}
	}

	public virtual void enablePendulo()
	{
		bola.isKinematic = false;
		bola.useGravity = true;
	}
	public virtual void Main() {}
}

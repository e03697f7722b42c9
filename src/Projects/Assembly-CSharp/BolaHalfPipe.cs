/*
 * Turns off collisions between layers 11 and 12 and fixes the ball's speed at velocity while it
 * falls.
 */
using System;

[System.Serializable]
public class BolaHalfPipe : UnityEngine.MonoBehaviour
{
	private UnityEngine.Rigidbody bola;
	
	public float velocity;
	
	public BolaHalfPipe()
	{
		velocity = 15;
	}

	public virtual void Start()
	{
		UnityEngine.Physics.IgnoreLayerCollision(12, 11, true);
		UnityEngine.Physics.IgnoreLayerCollision(11, 12, true);
		bola = ((UnityEngine.Component)((UnityEngine.Component)this).transform).rigidbody;
	}

	public virtual void FixedUpdate()
	{
		// The dot product with up is the vertical speed. For example, (4,-3,0) gives -3 and is
		// rescaled to (12,-9,0), length 15, with its direction kept.
		float verticalSpeed = UnityEngine.Vector3.Dot(bola.velocity, UnityEngine.Vector3.up);
		if (!(verticalSpeed >= -1))
		{
			bola.velocity = bola.velocity.normalized * velocity;
		}
	}
}

/*
 * A rolling log. At start it plays its sound and globally turns off collisions between layers 9
 * and 17. After ten physics steps it resets its speed on every step, and the first collision with
 * layer 8 or 9 stops it and sets the runner's placaje flag.
 */
using UnityEngine;

[System.Serializable]
public class TroncoDesparrame : MonoBehaviour
{
	/// <summary>
	/// Counts FixedUpdate steps up to 10 before the speed control starts.
	/// </summary>
	private int wait;
	private bool applyForce;
	
	private Transform foxRunnerNode;
	private FoxfRunner foxRunner;
	private CharacterController controller;
	
	public TroncoDesparrame()
	{
		applyForce = true;
	}
	
	public void Start ()
	{
		(transform.GetComponent(typeof(AudioSource)) as AudioSource).Play();
		
		// Desactivamos las colisiones entre el tronco y el fox
		Physics.IgnoreLayerCollision(9, 17, true);
		
		foxRunnerNode  = GameObject.FindWithTag("FoxTag").transform;
		foxRunner      = foxRunnerNode.GetComponent(typeof(FoxfRunner)) as FoxfRunner;
		controller	   = foxRunnerNode.Find("Collision_Node").GetComponent(typeof(CharacterController)) as CharacterController;
	}
	
	
	public void FixedUpdate()
	{
		if(wait < 10)
		{
			wait++;
		}
		else
		{
			if(applyForce)
			{	
				// Keeps the direction but fixes the speed at 300 × fixed timestep; at 0.02 seconds
				// that is 6 units per second. A zero velocity normalizes to zero, so a stopped log
				// stays stopped.
				Vector3 velNormalized = rigidbody.velocity;
				velNormalized.Normalize();
				rigidbody.velocity =  velNormalized * 300 * Time.deltaTime;
			}
		}
	}
	
	public void OnCollisionEnter(Collision collision)
	{
		// Si se choca con el fox o con una estructura
		if(collision.gameObject.layer == 9 | collision.gameObject.layer == 8)
		{
			// Clearing applyForce keeps FixedUpdate from pushing the log again after Sleep.
			applyForce = false;
			rigidbody.Sleep();
			foxRunner.placaje = true;
		}
	}
}
